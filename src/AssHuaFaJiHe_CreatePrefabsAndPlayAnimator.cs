/*
 * Toggling on loads a Resources asset named after this GameObject's trimmed name, spawns it at a
 * fixed pose and shows obj. Toggling off destroys that instance and hides obj.
 */
using UnityEngine;
using UnityEngine.UI;

public class AssHuaFaJiHe_CreatePrefabsAndPlayAnimator : MonoBehaviour
{
    Toggle tog;
    public GameObject obj;
    GameObject temp;

    void Start()
    {
        tog = GetComponent<Toggle>();
        tog.onValueChanged.AddListener(CreateObj);
    }

    void CreateObj(bool isCreat)
    {
        if (isCreat)
        {

            // Only the latest instance is kept in temp for the later Destroy.
            temp = Instantiate(Resources.Load((gameObject.name).Trim()), new Vector3(0, 1, -5), Quaternion.Euler(new Vector3(10, 120, -15))) as GameObject;

            obj.SetActive(true);
        }
        else
        {
            Destroy(temp);
            obj.SetActive(false);
        }
    }
}
