/*
 * Shows map-loading progress, easing the slider toward UT_MapLoader's reported progress each logic
 * tick and snapping it to full once loading ends.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_LoadingView : UI_Base {
    public  Text m_TextProgress;
    public  Slider m_SliderProgerss;
    public Image m_ImageBg;

    public void Start() {
    }
    protected override void _show(object[] args) {
        base._show();
        m_TextProgress.text = "0%";
        m_SliderProgerss.value = 0f;
    }


    protected override void _init(object[] args) {
        base._init(args);
    }

    protected override void _unInit() {
        base._unInit();
    }

    protected override void _updateLogic(float fCurrentTime) {
        base._updateLogic(fCurrentTime);
        if (UT_MapLoader.Instance.IsLoading) {
            // Closes 5% of the remaining gap per tick: from 0 toward 1 the slider reads 0.05, then
            // 0.0975, so it trails the real progress.
            m_SliderProgerss.value = Mathf.Lerp(m_SliderProgerss.value, UT_MapLoader.Instance.LoadProgress, 0.05f);
            m_TextProgress.text = (m_SliderProgerss.value * 100f).ToString("0.0") + "%";
        } else {
            // When loading has finished the slider jumps to 100% rather than easing the rest of
            // the way.
            m_SliderProgerss.value = 1f;
            m_TextProgress.text = (m_SliderProgerss.value * 100f).ToString("0.0") + "%";
        }
    }

    protected override void _updateFromLogic(object[] args) {
        base._updateFromLogic(args);
    }

    protected override void _hide() {
        base._hide();
    }
}
