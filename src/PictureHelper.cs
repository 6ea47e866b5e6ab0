/*
 * Loads an image file from disk into a Unity Sprite. ReadPNG reads the whole file into a byte
 * array, and LoadPic decodes those bytes into a texture and wraps the full texture in a sprite
 * whose pivot is the bottom-left corner. DownPicUseAssPicName returns an empty string whatever
 * name it is given.
 */
using UnityEngine;
using System.IO;

public class PictureHelper : MonoBehaviour {
    public static string DownPicUseAssPicName(string m_PicName)
    {
        return string.Empty;
    }

    /// <summary>
    /// Load pic 。
    /// </summary>
    /// <param name="m_Path">Path.</param>
    public static Sprite LoadPic(string m_Path)
    {
        // The 1x1 size is only a starting size, because LoadImage resizes the texture to the
        // decoded image's dimensions.
        Texture2D mtexture2d = new Texture2D(1, 1);
        mtexture2d.LoadImage(PictureHelper.ReadPNG(m_Path));
        Sprite msprite = new Sprite();
        msprite = Sprite.Create(mtexture2d, new Rect(0, 0, mtexture2d.width, mtexture2d.height), new Vector2(0, 0));
        return msprite;
    }

    /// <summary>
    /// Reads the PNG.
    /// </summary>
    /// <returns>The PNG.</returns>
    /// <param name="path">Path.</param>
    public static byte[] ReadPNG(string path)
    {
        FileStream fileStream = new FileStream(path, FileMode.Open, FileAccess.Read);
        fileStream.Seek(0, SeekOrigin.Begin);
        byte[] buffer = new byte[fileStream.Length];
        fileStream.Read(buffer, 0, (int)fileStream.Length);
        fileStream.Close();
        fileStream.Dispose();
        fileStream = null;

        return buffer;
    }
}
