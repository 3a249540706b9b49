using UnityEngine;

/// <summary>
/// Item data row. The copy constructors give packetType a new BigInteger built from the source
/// value.
/// </summary>
public class Char_Info
{
    public Char_Info(Char_Info obj)
    {
        this.char_ID    = obj.char_ID;
        this.char_Name  = obj.char_Name;
        this.char_Base  = obj.char_Base;
        this.char_Level = obj.char_Level;
        this.char_Multi = obj.char_Multi;
        this.char_Inc   = obj.char_Inc;
        // char_Benefit, inc_BucketSize and inc_MoneyPerHour are not copied and stay at their
        // defaults.
        this.packetType = new ScottGarland.BigInteger(obj.packetType);
    }

    public Char_Info(Char_Info obj, bool isInvest)
    {
        this.char_ID = obj.char_ID;
        this.char_Name = obj.char_Name;
        this.char_Base = obj.char_Base;
        this.char_Level = obj.char_Level;
        this.char_Multi = obj.char_Multi;
        this.char_Inc = obj.char_Inc;
        this.packetType = new ScottGarland.BigInteger(obj.packetType);
        this.isInvest = isInvest;
    }

    public int char_ID;
    public string char_Name;
    public int char_Base;
    public int char_Level;
    public float char_Multi;
    public int char_Inc;
    public ScottGarland.BigInteger char_Benefit;
    public ScottGarland.BigInteger inc_BucketSize;
    public ScottGarland.BigInteger inc_MoneyPerHour;
    public ScottGarland.BigInteger packetType;
    public bool isInvest;
}
/// <summary>
/// Component with an empty Start and nothing else.
/// </summary>
public class GameConstant : MonoBehaviour
{
    // Use this for initialization
	void Start () 
    {
	
	}
}
