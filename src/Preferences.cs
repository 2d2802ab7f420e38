using UnityEngine;

/// <summary>
/// Keeps the current level, unlocked level, score, rating flag and control choice in memory, backed
/// by PlayerPrefs. Values are read once when the lazily created instance is first used, and every
/// property setter writes all five keys and saves them.
/// </summary>
public class Preferences : MonoBehaviour
{
	private static Preferences _instance;
    private int _score = 0;
    private int _level = 1;
    private int _levelUnlock = 1;
    private int _rateUs = 1;
    private int _control = 1;
	private Preferences()
	{
		// Loading in the constructor means the values reflect PlayerPrefs at the first Instance
		// access.
		Load();
	}

	public static Preferences Instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = new Preferences();
			}
			return _instance;
		}
	}

	private void Load()
	{
		// Missing keys fall back to 1 for every value except score, which starts at 0.
		_level = PlayerPrefs.GetInt("level", 1);
        _levelUnlock = PlayerPrefs.GetInt("levelUnlock", 1);
        _score = PlayerPrefs.GetInt("score", 0);
        _rateUs = PlayerPrefs.GetInt("rateUs", 1);
        _control = PlayerPrefs.GetInt("control", 1);
    }

	private void Save()
	{
		PlayerPrefs.SetInt("level", _level);
        PlayerPrefs.SetInt("levelUnlock", _levelUnlock);
        PlayerPrefs.SetInt("score", _score);
        PlayerPrefs.SetInt("rateUs", _rateUs);
        PlayerPrefs.SetInt("control", _control);
        PlayerPrefs.Save();
	}

	public void Reset()
	{
		// DeleteAll clears every PlayerPrefs key for the app, not just these five, and the reload
		// then restores the defaults.
		PlayerPrefs.DeleteAll();
		PlayerPrefs.Save();
		Load();
	}

    public int Level
    {
        get
        {
            return _level;
        }
        set
        {
            // No range check is made here; GameManager keeps Level and LevelUnlock within its
            // level count.
            _level = value;
            Save();
        }
    }

    public int LevelUnlock
    {
        get
        {
            return _levelUnlock;
        }
        set
        {
            _levelUnlock = value;
            // Each set writes and saves all five keys, not only the one that changed.
            Save();
        }
    }

    public int Score
    {
        get
        {
            return _score;
        }
        set
        {
            _score = value;
            Save();
        }
    }

    public int RateUs
    {
        get
        {
            return _rateUs;
        }
        set
        {
            _rateUs = value;
            Save();
        }
    }

    public int Control
    {
        get
        {
            return _control;
        }
        set
        {
            _control = value;
            Save();
        }
    }
}
