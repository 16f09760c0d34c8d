/// <summary>
/// bits of an int: bit i is element i of the bool array
/// </summary>
public static class IBit
{
    #region Public Function
    public static bool GetBoolFromInt(int value, int index)
    {
        return (value & (1 << index)) != 0;
    }

    public static bool[] IntegerToBoolArray(int value, int length)
    {
        bool[] barray = new bool[length];
        for (int i = 0; i < length; i++)
            barray[i] = GetBoolFromInt(value, i);

        return barray;
    }

    public static int SetInt(int value, int index, bool isTrue)
    {
        if (isTrue)
            return value | (1 << index);

        return value & ~(1 << index);
    }

    /// <summary>
    /// sets the from-th to the to-th bit, counted from 1 (bits from-1 .. to-1): (1, 32) is every bit
    /// </summary>
    public static int SetInt(int value, int from, int to, bool isTrue)
    {
        for (int i = from; i <= to; i++)
            value = SetInt(value, i - 1, isTrue);

        return value;
    }

    public static int BoolArrayToInteger(bool[] barray)
    {
        int value = 0;
        for (int i = 0; i < barray.Length; i++)
        {
            if (barray[i])
                value |= 1 << i;
        }

        return value;
    }
    #endregion
}
