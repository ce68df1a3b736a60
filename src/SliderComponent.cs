/*
 * Slider that mirrors its value into m_Value and a text label. Init also calls OnValueChanged
 * directly, so the label updates even when the value is unchanged. The format keeps up to two
 * decimals: 1.234 shows as "1.23" and 0.5 as "0.5".
 */
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;
/*-------------------------------------------//
 * 类名    ：SliderComponent
 * 功能说明：带数值显示的滑动条
//-------------------------------------------*/
public class SliderComponent : MonoBehaviour
{
    public Slider m_Slider;

    public Text m_TextValue;

    public float m_Value;

    private void Awake()
    {
        m_Slider.onValueChanged.AddListener(OnValueChanged);
    }

    public void Init(float value)
    {
        m_Slider.value = value;
        OnValueChanged(value);
    }

    public void OnValueChanged(float value)
    {
        m_Value = value;
        m_TextValue.text = value.ToString("0.##", CultureInfo.InvariantCulture);
    }
}
