/*
 * Reads and writes a level's best stars and scores in PlayerPrefs under keys such as "l7stars" and
 * "l7scores" for level 7. A missing key loads as 0, and loaded stars are clamped to 0–3 and scores
 * to at least 0.
 */
using UnityEngine;
using System;

[Serializable]
public class LevelInfo
{
    public int stars;
    public int scores;

    public static LevelInfo LoadLevelStatus(int id)
    {
        LevelInfo result = new LevelInfo();
        var pref = string.Format("l{0}", id);

        if (PlayerPrefs.HasKey(pref + "stars"))
        {
            result.stars = Math.Min(3, Math.Max(0, PlayerPrefs.GetInt(pref + "stars")));
        }

        if (PlayerPrefs.HasKey(pref + "scores"))
        {
            result.scores = Math.Max(0, PlayerPrefs.GetInt(pref + "scores"));
        }

        return result;
    }

    public static LevelInfo SaveLevelStatus(LevelInfo levelSubInfo, int id)
    {
        var pref = string.Format("l{0}", id);

        // A stored value is replaced only by a higher one, so a worse replay never lowers the
        // record; the argument is returned unchanged.
        if (!PlayerPrefs.HasKey(pref + "stars") || PlayerPrefs.GetInt(pref + "stars") < levelSubInfo.stars)
        {
            PlayerPrefs.SetInt(pref + "stars", levelSubInfo.stars);
        }

        if (!PlayerPrefs.HasKey(pref + "scores") || PlayerPrefs.GetInt(pref + "scores") < levelSubInfo.scores)
        {
            PlayerPrefs.SetInt(pref + "scores", levelSubInfo.scores);
        }

        return levelSubInfo;
    }
}
