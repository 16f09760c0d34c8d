/*
 * Builds a fixed 300-colour palette once in the constructor and serves it by index. Six loops of
 * 50 steps each sweep one channel while the others stay at 0 or 1. Every colour is then multiplied
 * component-wise by _m, which scales RGB by 0.8 and alpha by 0.9.
 */
using UnityEngine;

public class ColorPlateManage : ManageTemplate<ColorPlateManage>
{
    #region private
    Color[] _colorPalette;
    int num, _colorNum = 65, _index = 300;
    Color _m = new Color(0.8f, 0.8f, 0.8f, 0.9f);
    #endregion

    public ColorPlateManage()
    {
        _colorPalette = new Color[_index];
        if (num >= _index)
        {
            num = 0;
        }

        for (int i = 0; i < 50; i++)
        {
            // Example: i = 25 gives (1, 0, 0.5, 1) * _m = (0.8, 0, 0.4, 0.9). num reaches 300
            // after the six loops.
            _colorPalette[num++] = new Color(1f, 0f, i * 0.02f) * _m;
        }

        for (int i = 0; i < 50; i++)
        {
            _colorPalette[num++] = new Color((50 - i) * 0.02f, 0f, 1f) * _m;
        }

        for (int i = 0; i < 50; i++)
        {
            _colorPalette[num++] = new Color(0f, i * 0.02f, 1f) * _m;
        }

        for (int i = 0; i < 50; i++)
        {
            _colorPalette[num++] = new Color(0f, 1f, (50 - i) * 0.02f) * _m;
        }

        for (int i = 0; i < 50; i++)
        {
            _colorPalette[num++] = new Color(i * 0.02f, 1f, 0f) * _m;
        }

        for (int i = 0; i < 50; i++)
        {
            _colorPalette[num++] = new Color(1f, (50 - i) * 0.02f, 0f) * _m;
        }

    }

    public Color this[int index]
    {
        // Indices outside 0 to mCount - 1 throw IndexOutOfRangeException.
        get { return _colorPalette[index]; }
    }

    #region property
    public int mCount
    {
        get
        {
            return _index;
        }
    }
    #endregion

    public void mChangeListColor()
    {
        if (_colorNum >= _colorPalette.Length)
        {
            _colorNum = 0;
        }
        else
        {
            _colorNum++;
        }

    }
}
