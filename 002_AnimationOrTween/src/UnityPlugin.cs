/*
 * Awake roots a finder at this transform so Start can look up the Item and Grid children; Inv
 * destroys this game object.
 */
using UnityEngine;

public class UnityPlugin : MonoBehaviour {
    private GameObjectFinder _finder;

    protected void Awake() {
        _finder = new GameObjectFinder(transform);
    }

    protected void Start() {
        Transform item = _finder.GetChild("Item");
        Transform grid = _finder.GetChild("Grid");
    }

    protected void Inv() {
        Destroy(this.gameObject);
    }
}
