/*
 * Checks the arithmetic, formatting, replay and boundary rules that the jobs depend on, each from
 * a fresh TestGame.Start. It covers truncated multiplication, price and benefit steps replayed
 * from saved levels, number shortening, wheel-sector choice, greenhouse fill at very large values,
 * and locked rows.
 */
using System;
using UnityEngine;
using Xunit;
using static TestGame;

/// <summary>The rules, branches and error paths that the jobs rest on.</summary>
public class RuleTests
{
    [Fact]
    public void MultiplyFloat_TruncatesTheFractionToHundredths()
    {
        Start();
        // Truncation happens before multiplying. 1.257 becomes 1.25, so 1000 gives 1250. 0.999
        // becomes 0.99, so 999 gives 989.01, shown as 989.
        Assert.Equal("1250", GameManager.instance.MultiplyFloat(1000, 1.257f).ToString());
        Assert.Equal("989", GameManager.instance.MultiplyFloat(999, 0.999f).ToString());
    }

    [Fact]
    public void SavedLevels_ReplayPriceAndBenefitStepsAtStart()
    {
        Start(() =>
        {
            // Each saved string has one entry per row: 55 for strains, 30 for equipment and
            // investments. Strain 0 is at level 3, equipment 1 at level 2 and investment 1 at
            // level 1.
            PlayerPrefs.SetString("strainItemLevels", "3" + new string(',', 54).Replace(",", ",0"));
            PlayerPrefs.SetString("equipItemLevels", "0,2" + new string(',', 28).Replace(",", ",0"));
            PlayerPrefs.SetString("investItemLevels", "0,1" + new string(',', 28).Replace(",", ",0"));
        });
        Char_Info strain = WeedMoneyConstants.strain_Details[0];
        Assert.Equal("338 3", strain.char_Val + " " + strain.char_Benefit);
        Char_Info equip = WeedMoneyConstants.equip_Details[1];
        Assert.Equal("819 6", equip.char_Val + " " + equip.char_Benefit);
        Char_Info invest = WeedMoneyConstants.invest_Details[1];
        Assert.Equal("2250 1500", invest.char_Val + " " + invest.char_Benefit);
        Assert.Equal("1.06K", Row(ListItemController.instance.equipList, 1).priceVal.Text);
        Assert.Equal("$ 2K", Row(ListItemController.instance.investList, 1).benefitVal.Text);
    }

    [Fact]
    public void FormatValue_CutsWholeGroupsWithOrWithoutTwoDecimals()
    {
        Start();
        GamePlayGUIController gui = GamePlayGUIController.instance;
        Assert.Equal("999", gui.FormatValue("999", true));
        Assert.Equal("1M", gui.FormatValue("1234567"));
        Assert.Equal("1.23M", gui.FormatValue("1234567", true));
        Assert.Equal("123B", gui.FormatValue("123456789012"));
        // Suffixes continue past B, so 13 digits keep one leading digit plus "KB".
        Assert.Equal("1KB", gui.FormatValue("1234567890123"));
        Assert.Equal("1.23KB", gui.FormatValue("1234567890123", true));
    }

    [Fact]
    public void Wheel_SectorFromAngleAndBoundaryNudgedBack()
    {
        Start(() => PlayerPrefs.SetString("totalBal", "1000"));
        SpinningWheelScript wheel = SpinningWheelScript.instance;
        wheel.transform.eulerAngles = new Vector3(0, 0, 100);
        wheel.speed = 0;
        // With speed 0 the wheel settles on its next step. An angle of 100 pays ×1.5 rate and no
        // cash. An angle of 90 is a boundary and doubles the cash, then turns back to 80. An angle
        // of 0.5 pays ×1.5 cash with the rate unchanged, then turns to 350.5.
        wheel.startRotation = true;
        Engine.Step(0.02f);
        Assert.Equal(1.5f, Game.rateMultiple);
        Assert.Equal("1000", Game.totalBal.ToString());
        wheel.transform.eulerAngles = new Vector3(0, 0, 90);
        wheel.startRotation = true;
        Engine.Step(0.02f);
        Assert.Equal("2000", Game.totalBal.ToString());
        Run(0.3f);
        Assert.Equal(80, wheel.transform.eulerAngles.z, 1);
        wheel.transform.eulerAngles = new Vector3(0, 0, 0.5f);
        Game.totalBal = 1000;
        wheel.startRotation = true;
        Engine.Step(0.02f);
        Assert.Equal("1500", Game.totalBal.ToString());
        Assert.Equal(1.5f, Game.rateMultiple);
        Run(0.3f);
        Assert.Equal(350.5f, wheel.transform.eulerAngles.z, 1);
    }

    [Fact]
    public void Greenhouse_CapacityOf19DigitsOrMoreFillsThroughTruncatedValues()
    {
        Start(() =>
        {
            // Ten minutes and three seconds at 6×10^18 an hour is about 10^18 in a 10^19 bucket.
            // This shows as "1BB / 10BB" with the slider at 0.1.
            PlayerPrefs.SetString("bucketCapacity", "10000000000000000000");
            PlayerPrefs.SetString("moneyPerHour", "6000000000000000000");
            PlayerPrefs.SetString("bgTime", DateTime.Now.AddMinutes(-10.05).ToBinary().ToString());
        });
        Run(1.2f);
        Assert.Equal("$ 1BB / $ 10BB", Text("GreenhouseStatus"));
        Assert.Equal(0.1f, GrowCenterScript.instance.uiSlider.Value, 3);
    }

    [Fact]
    public void LockedRows_IgnorePresses()
    {
        Start(() => PlayerPrefs.SetString("totalBal", "100000"));
        Player.Pick("strain", 1);
        Player.Pick("equip", 2);
        Player.Pick("invest", 2);
        Assert.Equal("100000", Game.totalBal.ToString());
        // Pressing locked rows changes nothing, not even the notice text.
        Assert.Equal("", Notice);
        Assert.Equal(0, Game.strainItemLevels[1] + Game.equipItemLevels[2] + Game.investItemLevels[2]);
    }
}
