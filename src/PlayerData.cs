/*
 * Serializable container of player stats, stage progress, hearts, stars and nine lesson-clear
 * flags; SaveLoadFile writes and reads it as JSON.
 */
using UnityEngine;

    [System.Serializable]
    public class PlayerData
    {
        public int Health;
        public int Regeneration;
        public int Energy;
        public int EnergyRecovery;
        public int Power;
        public int PassStage;
        public int CurrentStage;
        public int MusicAmount;
        public int HeartAmount;
        public int StarAmount;
        public bool[] LessonClear = new bool[9];

        public PlayerData()
        {

        }
    }
