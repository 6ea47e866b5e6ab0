/*
 * Reads and writes the position and Euler rotation of its GameObject. isLocal 0 selects world
 * values and 1 selects local values. Getters round to weishu decimal places and return 0 for any
 * other isLocal, and setters do nothing for other values.
 */
using System;
using DG.Tweening;
using UnityEngine;

public class posRotHelper : MonoBehaviour
{
    /// <summary>
    /// 获取坐标（weishu=0小数点右边保留位数，isLocal=0全局/1当前）
    /// </summary>
    public double GetPositionX(int weishu, int isLocal)
    {
        if (isLocal == 0)
        {
            // The float is widened to double before Math.Round, which rounds ties to even and
            // throws when weishu is outside 0 to 15. Example: x of 1.23456 with weishu 2 returns
            // 1.23.
            var value = Math.Round(gameObject.transform.position.x, weishu);
            return value;
        }
        if (isLocal == 1)
        {
            var value = Math.Round(gameObject.transform.localPosition.x, weishu);
            return value;
        }
        return 0;
    }
    public double GetPositionY(int weishu, int isLocal)
    {
        if (isLocal == 0)
        {
            var value = Math.Round(gameObject.transform.position.y, weishu);
            return value;
        }
        if (isLocal == 1)
        {
            var value = Math.Round(gameObject.transform.localPosition.y, weishu);
            return value;
        }
        return 0;
    }
    public double GetPositionZ(int weishu, int isLocal)
    {
        if (isLocal == 0)
        {
            var value = Math.Round(gameObject.transform.position.z, weishu);
            return value;
        }
        if (isLocal == 1)
        {
            var value = Math.Round(gameObject.transform.localPosition.z, weishu);
            return value;
        }
        return 0;
    }
    /// <summary>
    /// 获取欧拉角角度  weishu=0小数点右边保留位数 isLocal=0全局/1当前
    /// </summary>
    public double GetRotationX(int weishu, int isLocal)
    {
        if (isLocal == 0)
        {
            // Unity reports Euler angles in the 0 to 360 range, so a rotation of -30 degrees reads
            // back as 330.
            var value = Math.Round(gameObject.transform.rotation.eulerAngles.x, weishu);
            return value;

        }
        if (isLocal == 1)
        {
            var value = Math.Round(gameObject.transform.localRotation.eulerAngles.x, weishu);
            return value;
        }
        return 0;
    }
    public double GetRotationY(int weishu, int isLocal)
    {
        if (isLocal == 0)
        {
            var value = Math.Round(gameObject.transform.rotation.eulerAngles.y, weishu);
            return value;
        }
        if (isLocal == 1)
        {
            var value = Math.Round(gameObject.transform.localRotation.eulerAngles.y, weishu);
            return value;
        }
        return 0;
    }
    public double GetRotationZ(int weishu, int isLocal)
    {
        if (isLocal == 0)
        {
            var value = Math.Round(gameObject.transform.rotation.eulerAngles.z, weishu);
            return value;
        }
        if (isLocal == 1)
        {
            var value = Math.Round(gameObject.transform.localRotation.eulerAngles.z, weishu);
            return value;
        }
        return 0;
    }
    /// <summary>
    /// 设置偏移量
    /// </summary>
    public void SetPostion(int isLocal, float x, float y, float z)
    {
        if (isLocal == 0)
        {
            // position is in world space regardless of the parent, while localPosition is relative
            // to the parent.
            gameObject.transform.position = new Vector3(x, y, z);
            return;
        }
        if (isLocal == 1)
        {
            gameObject.transform.localPosition = new Vector3(x, y, z);
            return;
        }
    }
    /// <summary>
    /// 设置角度  isLocal=0设置全局角度/isLocal=1 设置当前角度
    /// </summary>
    public void SetRotation(int isLocal, float x, float y, float z)
    {
        // Quaternion.Euler takes degrees; for example, (0, 0, 90) is a quarter turn about z.
        // isLocal values other than 0 and 1 leave the rotation unchanged.
        if (isLocal == 0) gameObject.transform.rotation = Quaternion.Euler(new Vector3(x, y, z));
        if (isLocal == 1) gameObject.transform.localRotation = Quaternion.Euler(new Vector3(x, y, z));
    }
}
