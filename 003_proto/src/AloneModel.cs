/*
 * Moves a unit model to its fight position once its march starts attacking, then plays the attack
 * animation. Awake subscribes to EventSysteam.MarchStartAttack and OnDestroy unsubscribes. A
 * matching marchID sets IsFight, and Update then walks the object toward MyFightPos each frame
 * until it arrives. On arrival it restores the start rotation, adds a turn taken from PosIndex and
 * plays the attack animation at the speed given to SetAttackSpeed. launchFunc and ArrowShoot load
 * stone or arrow effect prefabs and attach them at EffectParent's offset.
 */
using System;
using UnityEngine;

public class AloneModel:MonoBehaviour
{
    public TriggerBox m_TriggerBox;
    
    public int marchID;


    public Transform MyFightPos;
    /// <summary>
    /// Only a matching MarchStartAttack event sets this, and arrival clears it, so each event
    /// starts one walk.
    /// </summary>
    bool IsFight = false;

    public int PosIndex = -1;


    public GameObject my_model;
    Animator anima;

    public Transform EffectParent;//特效的父物体
    float _speed = 1;

    /// <summary>
    /// Holds the local rotation captured in Start, so arrival can undo the LookAt turn before the
    /// slot offset is applied.
    /// </summary>
    Quaternion Rotate = new Quaternion();
    public string Stone_EffectName = "FX_Stone";
    public string Arrow_EffectName = "FX_Arrow";

    public void SetAttackSpeed(float speed)
    {
        _speed = speed;
    }

    void Awake()
    {

        EventSysteam.MarchStartAttack += MarchStartAttack;

        // The Animator is read from my_model, so my_model must be assigned before Awake runs.
        anima = this.my_model.GetComponent<Animator>();
        
    }
    void OnDestroy()
    {
        EventSysteam.MarchStartAttack -= MarchStartAttack;
    }
    void MarchStartAttack(marchinfo minfo)
    {
        if (minfo.marchID == this.marchID)
        { 
            IsFight = true;
            my_model.SetActive(true);
        
        }
    }



    void Start()
    {
        Rotate = transform.localRotation;

    }
    void Update()
    {
        if (IsFight)
        {
            // Steps toward the target at 3 units per second, which is 0.05 units a frame at 60
            // frames per second.
            transform.position = Vector3.MoveTowards(transform.position, MyFightPos.position, (Time.deltaTime * (3f)));
            transform.LookAt(MyFightPos.position);
            float dis = Vector3.Distance(this.MyFightPos.position, this.transform.position);
            if (dis < 0.3)
            {
                IsFight = false;

                transform.localRotation = Rotate;
                SetAttackPosRotate(PosIndex, this.transform);
          
                anima.Play("attack");
                anima.speed = _speed;


            }
        }
    }
     

    /// <summary>
    /// Turns self about Y by +15 degrees for even indices above 1 and by -15 degrees for odd ones.
    /// Index 0, index 1 and the default -1 keep the restored rotation. For example, PosIndex 4
    /// turns +15 and PosIndex 5 turns -15.
    /// </summary>
    void SetAttackPosRotate(int Index,Transform self)
    {
        if (Index > 1)
        {
            if (Index % 2 == 0)
            {
                int i = 0;
                self.Rotate(new Vector3(0, i += 15, 0));
            }
            else
            {
                int i = 0;
                self.Rotate(new Vector3(0,i -= 15, 0));

            }
        }

        
    }
    //投石特效
    void launchFunc()
    {
        // The prefab path is MarchMgr.Instance.EffectPath joined with Stone_EffectName. Parenting
        // comes before the local position, so EffectParent's local offset is applied relative to
        // this object.
        GameObject obj = Instantiate(Resources.Load(MarchMgr.Instance.EffectPath + Stone_EffectName)) as GameObject;
        obj.transform.parent = gameObject.transform;
        obj.transform.localPosition = EffectParent.localPosition;

        obj.transform.localScale = Vector3.one;
        obj.transform.localRotation = new Quaternion();
    }
    //箭头发射
    void ArrowShoot()
    {
        GameObject obj = Instantiate(Resources.Load(MarchMgr.Instance.EffectPath + Arrow_EffectName)) as GameObject;
        obj.transform.parent = gameObject.transform;
        obj.transform.localPosition = EffectParent.localPosition;

        obj.transform.localScale = Vector3.one;
        obj.transform.localRotation = new Quaternion();
    }

}
