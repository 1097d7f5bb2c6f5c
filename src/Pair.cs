/*
 * Holds two strings in fields Unity serializes, exposed unchanged through the Value1 and Value2
 * properties.
 */
using System;

[Serializable]
public class Pair
{
    [UnityEngine.SerializeField]
    private string _Value1;

    [UnityEngine.SerializeField]
    private string _Value2;

    public string Value1
    {
        get { return _Value1; }
        set
        {
            _Value1 = value;
        }
    }

    public string Value2
    {
        get { return _Value2; }
        set
        {
            _Value2 = value;
        }
    }
}
