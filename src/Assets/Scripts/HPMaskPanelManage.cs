/*
 * Flashes the HPMaskPanel: ShowHPMask sets its alpha to 1 and mUpdate, called each frame after
 * mAwake, fades it to 0 over one second.
 */
using UnityEngine;

/// <summary>
/// HPMaskPanelManage
/// </summary>
public class HPMaskPanelManage : ManageTemplate<HPMaskPanelManage>
{
    private CanvasGroup _canvas;
    private float _t;
    private float _speed;

    #region PublicMethods
    public void mAwake()
    {
        _canvas = GameObject.Find("HPMaskPanel").GetComponent<CanvasGroup>();

        _t = 0f;
        _speed = 1f;
    }

    public void mUpdate()
    {
        if(_canvas.alpha>0f)
        {
            HideHPMask();
        }
    }

    public void ShowHPMask()
    {
        _canvas.alpha = 1f;
        _t = 0f;
    }
    #endregion

    #region PrivateMethod
    void HideHPMask()
    {
        _t += Time.deltaTime * _speed;
        // Lerp clamps _t, so alpha stops at 0 and mUpdate stops fading.
        _canvas.alpha=Mathf.Lerp(1f, 0f, _t);
    }
    #endregion
}
