/*
 * Keeps the game's persistent progress in static fields shared across scenes, and reads and writes
 * it as one binary file under the persistent data path. Awake loads the file first, then either
 * patches an older save or builds first-run defaults, and saves when either happens. SaveData
 * copies the static references into a SaveManager snapshot and overwrites the file. LoadData
 * copies them back. A custom binder limits which types deserialization will create.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;

using UnityEngine;
using UnityEngine.UI;

public class DataSaver : MonoBehaviour {

    /// <summary>
    /// Replaced wholesale by LoadData and by first-run setup, so code should not cache this array
    /// reference across those calls.
    /// </summary>
    public static int[] Inventory = new int[40];
    public static int[] PlayerInts = new int[2];

    public static bool notFirstTime;

    public static GeneralInfoClass GeneralInfo;
    public static CharacterClass CharsData;
    public static SurvivalEnemies SurvivalData;
    public static ChallengeDatas ChallangesInfo;

    public static int ChallangeNumber;

    public static float P1Damage, P2Damage;
    public static float PowerUpAtk, PowerUpHp;

    public static bool giveReward;
    public static bool giveStoryReward;

    [Serializable]
    public enum GameModes { None, StoryMode, ChallengeMode, SurvivalMode}
    public static GameModes SelectedGameMode;
    public static int SurvivalFight;

    void Awake() {
        Application.targetFrameRate = 30;

        LoadData();

        // A save that loaded but lacks testbool gets fresh story reward arrays and is rewritten.
        // This sets testbool, so the later check at the end of Awake skips.
        if(notFirstTime && !GeneralInfo.testbool)
        {
            GeneralInfo.CollectedRewsStory = new bool[10, 6, 6];
            GeneralInfo.CollectedMapRewsStory = new bool[10, 6];
            GeneralInfo.testbool = true;
            SaveData();
        }

        // No save file was found (the statics are still null), or the file held notFirstTime
        // false, so every data object is built from defaults.
        if (!notFirstTime)
        {
            GeneralInfo = new GeneralInfoClass();
            CharsData = new CharacterClass();
            SurvivalData = new SurvivalEnemies();
            ChallangesInfo = new ChallengeDatas();


			GeneralInfo.ActiveCharSlots = 3;

            ChallangesInfo.ChallangeProgress[0] = 0;
            ChallangesInfo.ChallangeProgress[1] = 0;
            ChallangesInfo.ChallangeProgress[2] = 0;
            ChallangesInfo.ChallangeProgress[3] = 0;

            GeneralInfo.AchievementsData = new int[12];
            SurvivalData.SurvivalRewards = new int[15];

            GeneralInfo.actualFightStory = 0;
            GeneralInfo.TutPhase = 0;

            // Each of the 35 slots is set to -1 instead of the array's default 0.
            for (int i = 0; i < GeneralInfo.UsingChars.Length; i++)
            {
                GeneralInfo.UsingChars[i] = -1;
            }

            Inventory = new int[40];
            Inventory[0] = 5;
            Inventory[4] = 1;
            Inventory[27] = 3;

            GeneralInfo.OldPlayerLevel = 1;
            CharsData.unlockedChars[0] = true;
            CharsData.unlockedChars[1] = true;
            CharsData.unlockedChars[2] = true;
            CharsData.unlockedChars[3] = true;

            GeneralInfo.musicFX = 1f;
            GeneralInfo.soundsFX = 1f;

            GeneralInfo.SurvivalLostAt = DateTime.Now;
            for (int i = 0; i < ChallangesInfo.ChallangeOldDate.Length; i++)
            {
                ChallangesInfo.ChallangeOldDate[i] = DateTime.Now;
            }

            notFirstTime = true;

            #region Challanges
            // Fills every cell of the 4 by 11 ChallengeEnemies grid. The integer Random.Range
            // excludes its upper bound, so the values run from 0 to 26.
            for (int i = 0; i < 4; i++)
            {
                for (int j = 0; j < 11; j++)
                {
                    ChallangesInfo.ChallengeEnemies[i,j] = UnityEngine.Random.Range(0,27);
                }
            }
            #endregion

            // actualFightStory was set to 0 a few lines above, so this branch does not run on
            // first-time setup.
            if (GeneralInfo.actualFightStory > 0)
            {
                GeneralInfo.TutPhase = 3;
            }
        }

        // A new GeneralInfoClass starts with testbool false, so a first run also passes here. This
        // SaveData call writes the first save file.
        if (!GeneralInfo.testbool)
        {
            GeneralInfo.CollectedRewsStory = new bool[10, 6, 6];
            GeneralInfo.CollectedMapRewsStory = new bool[10, 6];
            GeneralInfo.testbool = true;
            SaveData();
        }
    }

    void Start() {
        PowerUpHp = 0f;
        PowerUpAtk = 0f;

        SA.Analytics.Google.Manager.StartTracking();
    }

    /// <summary>
    /// If the file is missing, nothing is assigned and the statics keep their current values, which
    /// are null on first launch. Deserialization goes through SaveFileBinder, so an unexpected type
    /// in the file throws a SerializationException.
    /// </summary>
    void LoadData() {
        if (File.Exists(Application.persistentDataPath + "/systemFileAZ.octo")) {
            BinaryFormatter bf = new BinaryFormatter();
            bf.Binder = new SaveFileBinder();
            SaveManager data;
            using (FileStream file = File.Open(Application.persistentDataPath + "/systemFileAZ.octo", FileMode.Open)) {
                data = (SaveManager)bf.Deserialize(file);
            }

            Inventory = data.inventory;

            notFirstTime = data.notFirstTime;
            CharsData = data.CharsData;
            GeneralInfo = data.GeneralInfo;
            SurvivalData = data.SurvivalData;
            SurvivalFight = data.SurvivalFight;
            ChallangesInfo = data.ChallangesInfo;
        }
    }

    /// <summary>
    /// The file is recreated each time, so a full snapshot replaces the previous save. Fields not
    /// copied into SaveManager, such as PlayerInts, the damage and power-up values and
    /// SelectedGameMode, last only for the session.
    /// </summary>
    public static void SaveData() {
        BinaryFormatter bf = new BinaryFormatter();
        FileStream file = File.Create(Application.persistentDataPath + "/systemFileAZ.octo");

        // The snapshot holds the same object references as the statics, so the serialized state is
        // whatever those objects contain at this moment.
        SaveManager data = new SaveManager();

        data.inventory = Inventory;

        data.notFirstTime = notFirstTime;
        data.CharsData = CharsData;
        data.GeneralInfo = GeneralInfo;
        data.SurvivalData = SurvivalData;
        data.SurvivalFight = SurvivalFight;
        data.ChallangesInfo = ChallangesInfo;

        bf.Serialize(file, data);
        file.Close();

        Debug.Log("SavedData");
    }

    /// <summary>
    /// Only 0, 1 and 2 change the mode. Any other value leaves SelectedGameMode as it was.
    /// </summary>
    public void SetGameMode(int MyMode)
    {
        if(MyMode == 0)
        {
            SelectedGameMode = GameModes.StoryMode;
        }
        if (MyMode == 1)
        {
            SelectedGameMode = GameModes.ChallengeMode;
        }
        if (MyMode == 2)
        {
            SelectedGameMode = GameModes.SurvivalMode;
        }
    }

    #region Classes
    [Serializable]
    public class GeneralInfoClass {
        public int PlayerExp;
        public int PlayerLevel;
        public int OldPlayerLevel;
        public int Coins;
        public int Diamonds;
        public int PlayerElo;
        public int ActualChapter = 0;
        public int ActualProfilePicture;

        public int SurvivalBest;

        public int StoryProgress;
        
        
        public bool ChangedName;

        public bool[,,] CollectedRewsStory = new bool[10,6,6];
        public bool[,] CollectedMapRewsStory = new bool[10,6];
        public bool[] UnlockedProfilePictures = new bool[31];
        public string PlayerName = "Player";
        public int ActiveCharSlots;
        public int actualFightStory;

        public int[] UsingChars = new int[35];
        /// <summary>
        /// Has no initializer, so it stays null until first-run setup in Awake gives it 12 entries.
        /// </summary>
        public int[] AchievementsData;
        public int[] AchievementCollected = new int[12];
        public bool[] TeamSelected = new bool[6];

        public DateTime SurvivalLostAt;
        public DateTime RewardTimer;

        public bool RewardStarted;
        public bool SurvivalLost;

        public int TutPhase;

        public float musicFX;
        public float soundsFX;

        public bool testbool;
    }
    [Serializable]
    public class CharacterClass {
        //In-Battle Data
        public int[] _timeForEnergy;
        /// <summary>
        /// Arrays with initializers are created at construction. _timeForEnergy has none and stays
        /// null unless assigned elsewhere.
        /// </summary>
        public int[] _currHP_left = new int[30];
        public int[] _currHP_left_Enemy = new int[10];
        public int[] _currEnergy = new int[30];

        //Character Data
        public bool[] unlockedChars = new bool[30];

        public DateTime[] OldDate = new DateTime[30];

        public int[] _currEXP = new int[35];
    }
    [Serializable]
    public class TimersClass {

        public List<int> ShopItem;
    }
    [Serializable]
    public class SurvivalEnemies {
        public int PrestigeActual = 0;
        public int LevelActual = 0;

        public bool SurvivalRewardsSet;

        

        public int[] CharInt = new int[8];
        public int[] Stars = new int[8];

        /// <summary>
        /// Left null at construction. First-run setup in Awake sizes it to 15.
        /// </summary>
        public int[] SurvivalRewards;

        public bool RoundWon;
        public bool GotSurvivalReward;
    }
    [Serializable]
    public class ChallengeDatas {
        public bool RoundWon;

        public int[] Challange;
        public int CompletedChallenges;
        /// <summary>
        /// Has five slots, though first-run setup sets only indices 0 to 3.
        /// </summary>
        public int[] ChallangeProgress = new int[5];

        public int[,] ChallengeEnemies = new int[4,11];
        public int[,] ChallangesMainRewards = new int[4,4];

        public int[,,] Challange1PerFightRewards = new int[4,10,3];

        public DateTime[] ChallangeOldDate = new DateTime[4];

        public bool[] ChallengesDataSet = new bool[4];
    }
    #endregion

    [Serializable]
    class SaveManager {
        public int[] inventory;

        public bool notFirstTime;
        public CharacterClass CharsData;
        public GeneralInfoClass GeneralInfo;

        public SurvivalEnemies SurvivalData;
        public int SurvivalFight;

        public ChallengeDatas ChallangesInfo;

    }

    /// <summary>
    /// Lets deserialization create only types nested in DataSaver, primitives, string and DateTime,
    /// or arrays of these. Anything else stops the load with an exception.
    /// </summary>
    sealed class SaveFileBinder : SerializationBinder {
        public override Type BindToType(string assemblyName, string typeName) {
            // Passing false makes GetType return null instead of throwing, so an unresolvable name
            // reaches the rejection below.
            Type type = Type.GetType(typeName + ", " + assemblyName, false);

            Type checkedType = type;
            // Array types are unwrapped to their element type, so bool[,,] is judged as bool and
            // CharacterClass[] as CharacterClass.
            while (checkedType != null && checkedType.IsArray)
            {
                checkedType = checkedType.GetElementType();
            }

            if (checkedType == null
                || !(checkedType.DeclaringType == typeof(DataSaver)
                     || checkedType.IsPrimitive
                     || checkedType == typeof(string)
                     || checkedType == typeof(DateTime)))
            {
                throw new SerializationException("Unexpected type in save file: " + typeName);
            }

            return type;
        }
    }
}
