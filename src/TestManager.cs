using System;
using UnityEngine;
#if UNITY_EDITOR
using UnityEditor;
#endif

public class TestManager : MonoBehaviour
{
    static TestManager m_Instance;

    public static TestManager Instance
    {
        get
        {
            if (m_Instance == null)
            {
                GameObject go = GameObject.Find("GameManager");
                if (go == null)
                {
                    go = new GameObject("GameManager");
                    DontDestroyOnLoad(go);
                }

                GameObject temp = GameObject.Find("TestManager");
                if (temp == null)
                {
                    temp = new GameObject("TestManager");
                }
                temp.transform.parent = go.transform;
                m_Instance = temp.GetComponent<TestManager>();
                if (m_Instance == null)
                {
                    m_Instance = temp.AddComponent<TestManager>();
                }
                DontDestroyOnLoad(go);
            }
            return m_Instance;
        }

    }

    public void Init()
    {

    }

    public void InputKey(Action n_Do)
    {
        if (Input.GetKeyDown(KeyCode.A))
        {
            n_Do.Invoke();
        }
    }


    protected void OnGUI()
    {
        if (SystemCtrl.GetDebug())
        {

            GUILayout.Label("DYIsLoading: " + EasyARSample.DynamicImageTagetBehaviour.GetLoading().ToString());
        }
    }

    /// <summary>
    /// 数据包1
    /// </summary>
    /// <returns></returns>
    public string GetUserData()
    {
        return "{\"sysModel\":\"1\",\"matchPicName\":\"AssZhongCai_P16#147327810\",\"uid\":\"6948\",\"root\":\"VipEnterUnity\",\"token\":\"TOKEN_PLACEHOLDER\",\"is_member\":\"2\",\"AppVersion\":\"3.4.1\"}";
    }

    /// <summary>
    /// 数据包2
    /// </summary>
    /// <returns></returns>
    public string GetUserDataTwo()
    {
        return "{\"sysModel\":\"1\",\"matchPicName\":\"AssZhongCai_P16#147327810\",\"uid\":\"6948\",\"root\":\"VipEnterUnity\",\"token\":\"TOKEN_PLACEHOLDER\",\"is_member\":\"2\",\"AppVersion\":\"3.4.1\",\"PicNames\":\"NumOne,NumTwo,NumThree\"}";
    }

    /// <summary>
    /// 数据包3
    /// </summary>
    /// <returns></returns>
    public string GetUserDataThree()
    {
        return "{\"sysModel\":\"1\",\"matchPicName\":\"AssZhongCai_P16#147327810\",\"uid\":\"6948\",\"root\":\"VipEnterUnity\",\"token\":\"TOKEN_PLACEHOLDER\",\"is_member\":\"2\",\"AppVersion\":\"3.4.1\",\"PicNames\":\"NumOne,NumTwo,NumThree,NumOne1,NumTwo2,NumThree3,NumOne11,NumTwo22,NumThree33,ar_bymd56_v2_2017_8_23#024655407,ar_bymd61_v1_2017_8_15#358652426,111,222,333,444,555,666,777,888,999,101010,112,113,114,115,116,over\"}";
    }

    /// <summary>
    /// 数据包4
    /// </summary>
    /// <returns></returns>
    public string GetUserDataFour()
    {
        return "{\"sysModel\":\"1\",\"matchPicName\":\"AssZhongCai_P16#147327810\",\"uid\":\"6948\",\"root\":\"VipEnterUnity\",\"token\":\"TOKEN_PLACEHOLDER\",\"is_member\":\"2\",\"AppVersion\":\"3.4.1\",\"PicNames\":\"NumOne,NumTwo,NumThree,NumOne1,NumTwo2,NumThree3,NumOne11,NumTwo22,NumThree33,111,2262,33s3,4a44,5155,66336,734577,85688,989799,10101550,175612,115673,156714,115345,113456,11a1,2622,33g3,4464,5155,6633336,777,883458,999,1010210,112212,11313,11134,123415,112346,11s1,2282,33s3,43444,55225,6621346,777,834588,999,1010210,12212,117893,11224,11335,14416,11w1,2gh22,33e3,434544,55115,6546566,777,854588,999,10111010,114532,115673,112224,11225,114446,11e1,2h22,3r33,443244,55225,663246,777,884648,999,1011010,11462,11243,13514,15515,1345316,1,2,3,4,5,6,7,8,9,10,11,12,13,14,15,16,17,18,19,20,21,22,23,24,25,26,27,28,29,30,31,32,33,34,35,36,37,38,39,40,41,42,43,44,45,46,47,48,49,50,51,52,53,54,55,56,57,58,59,60,61,62,63,64,65,66,67,68,69,70,71,72,73,74,75,76,77,78,79,8081,82,83,84,85,86,87,88,89,90,91,922,93,94,95,96,97,98,99,100,101,102,103,104,105,106,107,108,109,110,111,112,113,114,115,116,117,118,119,120,121,123,124,125,126,127,128,129,130,140,141,142,143,144,145,146,147,147,149,150,151,152,153,154,155,156,157,158,159,160,161,162,163,164,165,166,167,168,169,170,171,172,173,174,175,176,177,178,179,180,181,182,183,184,185,186,187,188,189,190,191,192,193,194,195,196,197,198,19911q1,22k2,3d33,43344,5525,6632426,776877,867888,999,1010410,178612,123413,11345434,11235,11216,over\"}";
    }


    /// <summary>
    /// 初始化数据
    /// </summary>
    public void InitUserData()
    {
        textTimerMangeger.time = Time.realtimeSinceStartup;
        SendAndGetMessage.Instance.EnterUnity(GetUserData());
        ARScanInitScene.SetCanEnterScene(true);
    }
}
