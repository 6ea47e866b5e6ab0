using UnityEngine;

public class shuzictr : MonoBehaviour {
    public shuzi[] sixshuzi;
    public float neirong;
    public int[] toIndexs;
    public int jingdu = 20;
	public float zuixiao;
    public float zuida = 999.99f;
    public float zhengQue = 498.58f;
    public char[] wode;
	// Use this for initialization
	void Start () {
        // The six-slot arrays are created in Start, so CharToIntArray must not be called before
        // then.
        toIndexs = new int[6];
        sixshuzi = GetComponentsInChildren<shuzi>();
        wode = new char[6];
	}
    void wahaha()
    {
        
        wode = neirong.ToString().ToCharArray();
    }
    public void CharToIntArray(float neirongs)
    {
        // The six slots show zuixiao..zuida (0..999.99); values outside are held at the limits.
        neirongs = Mathf.Clamp(neirongs, zuixiao, zuida);
        // The invariant culture forces '.' as the separator; under a comma-decimal culture the dot
        // search would fail.
        string temp = neirongs.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture);

        temp = temp.PadLeft(6, '0');//小于6个的用0填充
        // Only the last six characters are kept. For example, 498.58 gives "498.58" and 5 gives
        // "005.00".
        temp = temp.Substring(temp.Length - 6, 6);//字符串以后六位为准



       wode = temp.ToString().ToCharArray();
        //转成数组了，现在加载小数点（把小数点换成10）
	
        int xiaoshudian = 100;
        for (int i = 0; i < wode.Length; i++)
        {
            if (wode[i] == '.')
            {
                xiaoshudian = i;


            }
        }
        // The fixed indices assume the dot is at position 3, which holds for values from 0 up to
        // 999.99. Slot 3 is set to 10 to select the decimal-point sprite.
        if (xiaoshudian != 100)
        {
            toIndexs[3] = 10;
            toIndexs[4] = int.Parse(wode[4].ToString());
            toIndexs[5] = int.Parse(wode[5].ToString());
            toIndexs[0] = int.Parse(wode[0].ToString());
            toIndexs[1] = int.Parse(wode[1].ToString());
            toIndexs[2] = int.Parse(wode[2].ToString());
        }

        for (int j = 0; j < 6; j++)
        {
            sixshuzi[j].ToSprite(toIndexs[j]);
        }

    }
	// Update is called once per frame
	void Update () {

        if (Input.GetKey(KeyCode.X))
        {
            CharToIntArray(neirong);
        }
     
	}
}
