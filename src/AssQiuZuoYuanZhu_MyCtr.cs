/*
 * Switches a gesture component on or off and loads matching values: step 5 with a 1.2 and 2 size
 * pair when enabled, step 0 with both sizes 1.5 when disabled.
 */
using UnityEngine;

public class AssQiuZuoYuanZhu_MyCtr : MonoBehaviour {
    public AssQiuZuoYuanZhu_BallValveGesture myG;

    void Start() {

    }

    public void SetEnable() {
        myG.enabled = true;
        myG.mleft = 5;
        myG.mright = 5;
        myG.mup = 5;
        myG.mdown = 5;
        myG.maxSize = 1.2f;
        myG.minSize = 2;
        print("myG" + myG.enabled);
    }

    public void SetDisable() {
        myG.enabled = false;
        myG.mleft = 0;
        myG.mright = 0;
        myG.mup = 0;
        myG.mdown = 0;
        myG.maxSize = 1.5f;
        myG.minSize = 1.5f;
        print("myG" + myG.enabled);
    }

    void Update() {

    }
}
