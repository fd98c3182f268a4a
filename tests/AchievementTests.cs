/*
 * Checks that the achievement scripts write each goal line from the counts saved in PlayerPrefs. A
 * goal not yet reached shows as a count over the goal, and a reached goal shows with [OK], in
 * English and, after a Language switch, in French and Portuguese. Screen saves the counts, opens
 * the menu and wires eight Text lines, two to each of four scripts. It then runs one frame so the
 * scripts fill the lines before the asserts read them.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class AchievementTests : Game
{
    // The achievement screen's eight goal lines, from the saved counts.
    static Text[] Screen(int crystals, int keys, int jumps, int deaths, int potions)
    {
        PlayerPrefs.SetInt("AchievementsCrystallCollects", crystals);
        PlayerPrefs.SetInt("KeysCollectAchievements", keys);
        PlayerPrefs.SetInt("JumpTimesAchievements", jumps);
        PlayerPrefs.SetInt("DieTimesAchievements", deaths);
        PlayerPrefs.SetInt("SleepPotionsTimeAchievements", potions);
        Host.Open("Menu");
        Text[] lines = Enumerable.Range(0, 8).Select(i => Add<Text>(Make("Line " + i))).ToArray();
        CollectCrystalAchievements crystal = Add<CollectCrystalAchievements>(Make("Crystals"));
        (crystal.collect100c, crystal.collect1000c) = (lines[0], lines[1]);
        ColletKeysAchievements key = Add<ColletKeysAchievements>(Make("Keys"));
        (key.keys50, key.keys100) = (lines[2], lines[3]);
        PlayerAchievements hero = Add<PlayerAchievements>(Make("Player"));
        (hero.jumpTimesText, hero.dieTimesText) = (lines[4], lines[5]);
        SleepPotionsAchievements potion = Add<SleepPotionsAchievements>(Make("Potions"));
        (potion.potions100, potion.potions200) = (lines[6], lines[7]);
        Host.Frame();
        return lines;
    }

    [Fact]
    public void Job13_Achievements_EachGoalShowsTheSavedCountOrOk()
    {
        // 42 crystals is under both 100 and 1000, so both lines show 42. 50 keys reaches 50 but
        // not 100. 100 deaths and 150 potions reach their 100 goals, and 150 stays short of 200.
        Text[] lines = Screen(42, 50, 120, 100, 150);
        Assert.Equal(new[] {
            "Collect 42/100 crystals", "Collect 42/1000 crystals", "Collect 50 keys [OK]", "Collect 50/100 keys",
            "Jump 120/500 times", "Die 100 times [OK]", "Use sleep potion 100 times [OK]", "Use sleep potion 150/200 times" },
            lines.Select(l => l.text));
    }

    [Fact]
    public void Achievements_TheLinesInFrenchAndPortuguese()
    {
        Text[] lines = Screen(1000, 10, 500, 5, 200);
        PlayerPrefs.SetInt("Language", 1);
        // A new saved Language shows only after a frame: 1 gives the French lines and 2 the
        // Portuguese ones.
        Host.Frame();
        Assert.Equal(new[] {
            "Collecter 100 cristaux [OK]", "Collecter 1000 cristaux [OK]", "collecter 10/50 clés", "collecter 10/100 clés",
            "Sauter 500 fois [OK]", "Mourir 5/100 fois", "Utiliser la potion de sommeil 100 fois [OK]", "Utiliser la potion de sommeil 200 fois [OK]" },
            lines.Select(l => l.text));
        PlayerPrefs.SetInt("Language", 2);
        Host.Frame();
        Assert.Equal(new[] {
            "Colete 100 cristais [OK]", "Colete 1000 cristais [OK]", "Colete 10/50 chaves", "Colete 10/100 chaves",
            "Pula 500 vezes [OK]", "Morre 5/100 vezes", "Use a poção do sono 100 vezes [OK]", "Use a poção do sono 200 vezes [OK]" },
            lines.Select(l => l.text));
    }
}
