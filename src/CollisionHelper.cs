/*
 * On Start, turns on every object in objsOpen and turns off every object in objsClose. Unity's
 * OnCollisionEnter and OnCollisionExit compare the other object's name with CollisionName, and on
 * a match raise CollisionEnterEts or CollisionExitEts. The public On...Ets methods can also raise
 * those events directly, with no physics contact. An event fires only if something has subscribed
 * to it.
 */
using UnityEngine;


public class CollisionHelper : MonoBehaviour
{
    public GameObject[] objsOpen;//碰撞开始开启的物体
    public GameObject[] objsClose;//碰撞开始关闭的物体
	public string CollisionName;

    public event CollisionHandle CollisionEnterEts;//碰撞开始
    public event CollisionHandle CollisionExitEts;//碰撞结束

    void Start()
    {
        // objsClose is handled second, so an object listed in both arrays ends up inactive.
        if (objsOpen.Length > 0) for (int i = 0; i < objsOpen.Length; i++) objsOpen[i].SetActive(true);
        if (objsClose.Length > 0) for (int i = 0; i < objsClose.Length; i++) objsClose[i].SetActive(false);
    }
    public void OnCollisionEnterEts()
    {
        if (CollisionEnterEts != null)
            CollisionEnterEts();
    }
    public void OnCollisionExitEts()
    {
        if (CollisionExitEts != null)
            CollisionExitEts();
    }

    public void OnCollisionEnter(Collision collision)
    {
		print ("OncollisionEnter");
		print (collision.gameObject.name);
        // The match is on the exact GameObject name, so every object sharing that name fires the
        // event.
        if (collision.gameObject != null && collision.gameObject.name == CollisionName)
        {
            OnCollisionEnterEts();      
        }
    }
    public void OnCollisionExit(Collision collision)
    {
        if (GetComponent<Collider>().gameObject != null && collision.gameObject.name == CollisionName)
        {
            OnCollisionExitEts();
        }
    }

    public void OnCollisionStay(Collision collision)
    {
        if (GetComponent<Collider>().gameObject != null && collision.gameObject.name == CollisionName)
        {


        }
    }
}
