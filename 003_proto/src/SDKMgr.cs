/*
 * On Awake, enables a helper singleton and then initializes the native SDK bridge with a JSON
 * argument object built in InitSDK.
 */
using LitJson;
using UnityEngine;

public class SDKMgr : MonoBehaviour
{
    internal const bool UseRalvilorSdkLogin = true; //true是EfunSdkLogin false是sdklogin

    const bool EnableOnSdk = false;

    void InitSDK()
    {
        JsonData args = new JsonData();
        args["Tag"] = "ROF";
        args["level"] = 2;
        args["enableOneSDK"] = false;

        GalveniaSDK.CallMethod("init", args.ToJson());
    }

    void Awake() {
       
        MelraNex.Instance.SetEnable(true);
        InitSDK();
    }
}
