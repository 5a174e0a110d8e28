/*
 * Follows the game's first steps. A click on the logo scene leads to the menu and its world
 * chooser. A shop purchase gives gems only when UnityPurchasing.PayForTest is set.
 */
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

public class StartTests
{
    [Fact]
    public void LogoClickLoadsTheWorldChooser()
    {
        Play.Open("LogoScene");
        string report = Play.Run("click 0 0");
        Assert.StartsWith("== MenuScene", report);
        Assert.Contains("WorldChange/WorldPreview/Title: World 1", report);
        // "0 of 300" holds because Open has just cleared every saved star.
        Assert.Contains("WorldChange/WorldPreview/Star/Text: 0 of 300", report);
    }

    [Fact]
    public void StorePurchaseGrantsGemsOnlyWhenPaid()
    {
        Play.Open("MenuScene");
        Play.Run("click Gui/Canvas/btnShop");
        Play.Run("click Shop/Canvas/Window/btnGems2");
        // With PayForTest left false by Open, the purchase fails quietly, with no gems and no
        // message.
        Assert.Equal(0, GameStatus.GetGems());
        Assert.Null(Game.Find("MessageBox"));

        UnityPurchasing.PayForTest = true;
        string report = Play.Run("click Shop/Canvas/Window/btnGems2");
        // The btnGems2 pack pays 300 gems, closes the shop and records MAKE_PURCHASE.
        Assert.Equal(300, GameStatus.GetGems());
        Assert.Contains("MessageBox/Canvas/Window/Text: Buying was successful. You get 300 Gems!", report);
        Assert.Null(Game.Find("Shop"));
        Assert.True(PlayerPrefs.HasKey(Achivement.GetKey(AchivementType.MAKE_PURCHASE)));
        Assert.Contains("DescriptionText: Make any purchase in the shop.", report);
    }
}
