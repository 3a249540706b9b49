/*
 * Owns the gameplay HUD: balance and per-second texts, the character portrait and value, the touch
 * multiplier sprite, money particles, the fever tint and the interstitial ad timer. GameManager,
 * FeverGaugeScript and GrowCenterScript call its internal methods through the static instance set
 * in Awake. Start draws the first state from the Game statics. Its _FormatInteger shortens
 * BigInteger decimal strings into K, M and B forms for the rate, character value and
 * GrowCenterScript texts.
 */
using UnityEngine;
using System.Collections;
public class GamePlayGUIController : MonoBehaviour
{
    internal static GamePlayGUIController instance;
    public PackedSprite touchRateMultiplier;

    /// <summary>
    /// orgCol is the normal tint and feverCol the fever tint. ChangeColor fades between them.
    /// </summary>
    Color orgCol = new Color(4f/255,144f/255,245f/255,255f/255);
    Color feverCol = new Color(0f/255,0f/255,0f/255,255f/255);

    public ParticleSystem ps;
    public ParticleSystem psFeverMode;
    public ParticleSystem perSecPs;

    public SpriteText balance;
    public SpriteText moneyPerSec;
    public Material mat;
    public GameObject matColor;

    public GameObject character;
    public Material charMat;
    public SpriteText charName;
    public SpriteText charValue;

    public ChartBoostAdManager adPlugin;
    public SpriteText ticketCounter;

    int sourceVal;
    int destVal;
    int valDiff;
    int previousCount;
    int currentCount;

    void Awake()
    {
        instance = this;
    }

    void Start()
    {
        mat.SetColor("_Color",orgCol);
        UpdateTotalBal();
        UpdateRateMsg();
        UpdateTicketValue();

        ChangeCharacter(Game.currentStrainItem);
		// Ads are used only while isAdFree is 0. One interstitial is requested at start and then
		// shown every 40 seconds.
		if (Game.isAdFree==0) 
		{
        	LoadAd();	
		}

		if (Game.isAdFree==0) 
		{
        	InvokeRepeating("ShowAd", 40f, 40f);
		}
    }

    internal void EmitPerSecMoney()
    {
        perSecPs.Emit(1);
    }

    #region EMIT_MONEY
    internal void EmitMoney()
    {
        if (!GameManager.instance.isFeverMode)
        {
            ps.Emit(1);
        }
        else
        {
            psFeverMode.Emit(1);
        }
        StartCoroutine(PunchCharacter());
    }

    /// <summary>
    /// Enlarges the character by 1% for 0.1 s, giving a small pulse on each touch.
    /// </summary>
    IEnumerator PunchCharacter()
    {
        character.transform.localScale = new Vector3(1.01f, 1.01f, 1.0f);
        yield return new WaitForSeconds(0.1f);
        character.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
    }

    #endregion

    #region UPDATE_UI
    internal void UpdateGamePlayUI()
    {
        ChangeCharacter(Game.currentStrainItem);
        UpdateTicketValue();
    }

    /// <summary>
    /// Fever mode plays the animation index shifted by 5, so fever frames follow the normal ones.
    /// </summary>
    internal void UpdateTouchMultiplier(int _multiplier)
    {
        Debug.Log("Changeing Sprite: " + _multiplier);
        if (!GameManager.instance.isFeverMode)
        {
            touchRateMultiplier.PlayAnim(_multiplier);
        }
        else
        {
            touchRateMultiplier.PlayAnim(_multiplier + 5);
        }
    }

    internal void UpdateRateMsg()
    {
        moneyPerSec.Text = "$ "+ FormatValue(Game.ratePerSec.ToString()) + " / SECOND";
    }

    /// <summary>
    /// Balances up to 999,999,999,999 are shown in full with thousands separators. Larger ones keep
    /// 12 to 14 leading digits and abbreviate the rest. For a 16-digit balance, m = (16 / 3 − 4) ×
    /// 3 = 3, so 13 digits are shown with separators. The last 3 digits become "1" + "456" =
    /// "1456", which formats to "1K", and the leading "1" is dropped to leave the suffix "K".
    /// </summary>
    internal void UpdateTotalBal()
    {
        if (Game.totalBal <= 999999999999)
        {
             _tempBal = System.Convert.ToDouble(Game.totalBal.ToString());
             
             balance.Text = "$ " + _tempBal.ToString("n0");
        }
        else
        {
             bal = Game.totalBal.ToString();
             m = bal.Length / 3;
             m = m - 4;
             m *= 3;

              displayVal = bal.Substring(0, bal.Length - m);
              subVal = bal.Substring(bal.Length - m);
              // The leading 1 makes the string length m + 1 even when the cut digits are zeros, so
              // the suffix depends only on m. For 13 or 14 digits m is 0, "1" formats to "1" and
              // the suffix is empty.
              subVal = "1" + subVal;
              subVal = _FormatInteger(subVal,false);
             
            // At most 14 digits reach here, and a double holds them exactly.
            _tempBal = System.Convert.ToDouble(displayVal);
            formatedVal = "$ " + _tempBal.ToString("n0") + subVal.Substring(1);
            balance.Text = formatedVal;
             
        }
    }

    double _tempBal = 0;
    string displayVal;
    string subVal;
    string formatedVal="";
    int m;
    /// <summary>
    /// The color fades over 2 seconds. States other than 0 and 1 are ignored.
    /// </summary>
    internal void ChangeColor(int state)
    {
        if (state == 0)
        {
            iTween.ColorTo(matColor, orgCol, 2f);
        }
        else if (state == 1)
        {
            iTween.ColorTo(matColor, feverCol, 2f);
        }
    }

    string bal;
    internal void ChangeCharacter(int charID)
    {
        charMat.mainTexture = GetImage(charID);
        charName.Text = WeedMoneyConstants.strain_Details[charID].char_Name;
        charValue.Text = "$ "+FormatValue(WeedMoneyConstants.strain_Details[charID].char_Benefit);
    }

    /// <summary>
    /// Resource names are 1-based, so charID 0 loads "gamePlayIcon/1".
    /// </summary>
    Texture2D GetImage(int id)
    {
        id++;
        return Resources.Load("gamePlayIcon/"+id) as Texture2D;
    }
    #endregion

    internal void FeverModeActive()
    {

    }

    internal void UpdateTicketValue()
    {
        ticketCounter.Text = "x" + Game.spinTickets.ToString();
    }

    #region FORMAT_BIGINTEGER
    internal string FormatValue(ScottGarland.BigInteger val)
    {
        return FormatValue(val.ToString());
    }
    internal string FormatValue(string _s)
    {
        return _FormatInteger(_s,false);
    }
    internal string FormatValue(ScottGarland.BigInteger val,bool isDecimalRequired)
    {
        return FormatValue(val.ToString(), isDecimalRequired);
    }
    internal string FormatValue(string _s, bool isDecimalRequired)
    {
        return _FormatInteger(_s, isDecimalRequired);
    }

    /// <summary>
    /// Cuts whole groups of three digits and truncates rather than rounds. "1234567" gives "1M", or
    /// "1.23M" with decimals. When more than three digits remain ahead of a billion, the function
    /// recurses. "1234567890123" gives "1KB", or "1.23KB" with decimals.
    /// </summary>
    string _FormatInteger(string tempString,bool isDecimalRequired)
    {
        if (!isDecimalRequired)
        {
            if (tempString.Length > 9)
            {
                if (tempString.Substring(0, tempString.Length - 9).Length < 4)
                {
                    return tempString.Substring(0, tempString.Length - 9) + "B";
                }
                else
                {
                    return _FormatInteger(tempString.Substring(0, tempString.Length - 9),false) + "B";
                }
            }
            else if (tempString.Length > 6)
            {
                return tempString.Substring(0, tempString.Length - 6) + "M";
            }
            else if (tempString.Length > 3)
            {
                return tempString.Substring(0, tempString.Length - 3) + "K";
            }
            else
            {
                return tempString;
            }
        }
        else
        {
            if (tempString.Length > 9)
            {
                if (tempString.Substring(0, tempString.Length - 9).Length < 4)
                {
                    return tempString.Substring(0, tempString.Length - 9)+"."+tempString.Substring(tempString.Length-9,2) + "B";
                }
                else
                {
                    return _FormatInteger(tempString.Substring(0, tempString.Length - 9),true) + "B";
                }
            }
            else if (tempString.Length > 6)
            {
                return tempString.Substring(0, tempString.Length - 6) + "." + tempString.Substring(tempString.Length - 6, 2) + "M";
            }
            else if (tempString.Length > 3)
            {
                return tempString.Substring(0, tempString.Length - 3) + "." + tempString.Substring(tempString.Length - 3, 2) + "K";
            }
            else
            {
                return tempString;
            }
        }
    }

    #endregion

    #region ADD_PLUGIN
    void LoadAd()
    {
		DebugConsole.Log("Requesting For Ad");
        adPlugin.RequestInterstitial();
    }

    void ShowAd()
    {
        Debug.Log("Showing Interstitial");
        adPlugin.DisplayInterstitial();
    }
    /// <summary>
    /// CancelInvoke with no argument stops every Invoke on this script, and ShowAd is the only one
    /// started here.
    /// </summary>
    internal void IsAdFreeNow()
    {
        if (IsInvoking("ShowAd"))
        {
            CancelInvoke();
        }
    }
    #endregion
}
