/*
 * Lazily created singleton for platform calls; CopyTextToClipboard writes the text to the system
 * clipboard through GUIUtility.systemCopyBuffer.
 */
using UnityEngine;
/*-------------------------------------------//
 * 类名    ：NativeMethodManager
 * 功能说明：平台方法
//-------------------------------------------*/
public class NativeMethodManager
{
    private static NativeMethodManager instance;
    public static NativeMethodManager Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new NativeMethodManager();
            }
            return instance;
        }
    }

    public void CopyTextToClipboard(string text)
    {
        GUIUtility.systemCopyBuffer = text;
    }
}
