/*
 * Exercises the menu's status windows: the spells shop, upgrades, skills, the star and coin
 * counters, and the volume settings. Each test sets the gems directly through GameStatus and
 * clicks through the windows. It then checks the saved counters and the texts in the report.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class StatusTests
{
    [Fact]
    public void SpellsShopSellsABrushForItsPrice()
    {
        Play.Open("MenuScene");
        // One brush price plus 5 allows exactly one purchase. The second click finds only 5 gems,
        // so it asks about a refill instead of buying.
        GameStatus.SetGems(Constants.BRUSH_SPELL_PRICE + 5);
        Play.Run("click Gui/Canvas/btnSpells");
        string report = Play.Run("click Spells/Canvas/Window/SpellsShop/btnBrush");
        Assert.Equal(5, GameStatus.GetGems());
        Assert.Equal(1, GameStatus.GetBrushSpell());
        Assert.Contains("SpellsShop/btnBrush/NameText: Brush x1", report);

        report = Play.Run("click Spells/Canvas/Window/SpellsShop/btnBrush");
        Assert.Equal(1, GameStatus.GetBrushSpell());
        Assert.Contains("MessageBox/Canvas/Window/Text: You do not have enough gems. Do you want to refill?", report);
    }

    [Fact]
    public void UpgradeShowsTheNextLevelsPriceAndRaisesTheLevel()
    {
        Play.Open("MenuScene");
        GameStatus.SetGems(1000);
        string report = Play.Run("click Gui/Canvas/btnUpgrade");
        Assert.Contains("UpgradeBrush/TitleText: Brush Spell. Level 2", report);
        // The window offers the next level, 2, at BRUSH_LEVEL_PRICE × 2.
        Assert.Contains("UpgradeBrush/PriceText: " + Constants.BRUSH_LEVEL_PRICE * 2, report);

        report = Play.Run("click Upgrade/Canvas/Window/UpgradeBrush/btnBuy");
        Assert.Equal(2, GameStatus.GetBrushSpellLevel());
        // Buying level 2 takes exactly the price shown, so from 1000 gems the rest is 1000 − 2 ×
        // BRUSH_LEVEL_PRICE.
        Assert.Equal(1000 - Constants.BRUSH_LEVEL_PRICE * 2, GameStatus.GetGems());
        Assert.Contains("UpgradeBrush/TitleText: Brush Spell. Level MAX", report);
        Assert.Contains("UpgradeBrush/PriceText: " + Constants.BRUSH_LEVEL_PRICE * 3, report);
    }

    [Fact]
    public void SkillsEnableOnlyTheNextAffordableTier()
    {
        Play.Open("MenuScene");
        // The gems match the tier-1 power price exactly, so only tier 1 is buyable. After the
        // purchase tier 1's button hides and tier 2 stays disabled with 0 gems.
        GameStatus.SetGems(Constants.KONG_LVL1_POWER_GEMS);
        Play.Run("click Gui/Canvas/btnSkills");
        const string power = "Skills/Canvas/Window/KongSkill/PowerPanel/btnLvl";
        Assert.True(Play.Get<Button>(power + "1/btnBuy").interactable);
        Assert.False(Play.Get<Button>(power + "2/btnBuy").interactable);

        Play.Run("click " + power + "1/btnBuy");
        Assert.Equal(1, GameStatus.GetKongPowerLevel());
        Assert.Equal(0, GameStatus.GetGems());
        Assert.False(Play.Shown(power + "1/btnBuy"));
        Assert.False(Play.Get<Button>(power + "2/btnBuy").interactable);
    }

    [Fact]
    public void CountersShowTheSumsOfSavedResults()
    {
        Play.Open("MenuScene");
        LevelInfo.SaveLevelStatus(new LevelInfo { stars = 3, scores = 100 }, 0);
        LevelInfo.SaveLevelStatus(new LevelInfo { stars = 2, scores = 50 }, 1);
        // Index TOTAL_LEVELS is counted in the totals but not in world 1. The totals are 3+2+1 = 6
        // stars and 100+50+20 = 170 coins. World 1 alone has 3+2 = 5 stars and 100+50 = 150 coins.
        LevelInfo.SaveLevelStatus(new LevelInfo { stars = 1, scores = 20 }, Constants.TOTAL_LEVELS);

        // Reloads the menu so the counters read the new saves.
        string report = Play.Run("call Gui/ButtonEvents GotoMenuClick");
        Assert.Contains("TotalStars/Text: 6", report);
        Assert.Contains("TotalCoins/Text: 170", report);
        Assert.Contains("Star/Text: 5 of 300", report);

        report = Play.Run("click WorldChange/WorldPreview/btnPlay");
        Assert.Contains("Statistic/StarText: 5", report);
        Assert.Contains("Statistic/CoinsText: 150", report);
    }

    [Fact]
    public void SettingsSlidersSetTheVolumes()
    {
        Play.Open("MenuScene");
        Play.Run("click Gui/Canvas/btnSettings");
        // "call … set_value 0.25" runs the slider's value setter. The new music volume is stored
        // under "MusicVolume".
        Play.Run("call Settings/Canvas/Window/musicVolumeSlider set_value 0.25");
        Play.Run("call Settings/Canvas/Window/soundVolumeSlider set_value 0.5");
        Assert.Equal(0.25f, AudioAssistant.main.musicVolume);
        Assert.Equal(0.5f, AudioAssistant.main.sfxVolume);
        Assert.Equal(0.25f, PlayerPrefs.GetFloat("MusicVolume"));

        Play.Run("click Settings/Canvas/Window/btnOk");
        Play.Run("click Gui/Canvas/btnSettings");
        // After the window closes and reopens, the sound slider shows 0.5 again; "show" ends its
        // listing with the value line.
        Assert.EndsWith("value=0.5\n", Play.Run("show Settings/Canvas/Window/soundVolumeSlider"));
    }
}
