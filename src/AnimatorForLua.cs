using UnityEngine;


/// <summary>
/// Plays Animator states by name from playId; an index outside playId throws.
/// </summary>
public class AnimatorForLua : MonoBehaviour
{
    public Animator myAnimator;
    int aniNum; //记录动画数量
    public string[] playId = new string[2];
    // Use this for initialization
    void Start()
    {
        aniNum = playId.Length;
    }
    public void PlayAni(int index)
    {
        myAnimator.Play(playId[index]);
        Debug.Log(index);
    }
    public void StopAni()
    {
        myAnimator.Stop();
    }

    public void ini()
    {
        myAnimator.Play(playId[0]);
    }

    // Update is called once per frame
    void Update()
    {

    }
}
