/*
 * Wraps the deserialized monster table: it finds a MonsterData row by class number, reads that
 * row's name, and loads the monster's picture from Resources by the same number.
 */
using System.Collections.Generic;
using UnityEngine;

namespace BlackSurvival.DB
{
    /// <summary>
    /// Monsters of the game table (Resources/GameDB/monster).
    /// </summary>
    public class MonsterDB
    {
        public class Model
        {
            public List<MonsterData> monster = new List<MonsterData>();
        }

        private readonly Model model;

        public MonsterDB(Model model)
        {
            this.model = model;
        }

        public MonsterData FindClass(int monsterClass)
        {
            // Returns null when no row has this class; with repeated classes the first row wins.
            return model.monster.Find(x => x.monsterClass == monsterClass);
        }

        public string GetName(int monsterClass)
        {
            MonsterData data = FindClass(monsterClass);
            // A class with no row gets an empty name rather than null.
            return data != null ? data.GetName() : string.Empty;
        }

        public Texture2D GetFullTexture(int monsterClass)
        {
            // Does not check the table: class 5 loads Texture/Monster/5, and Resources.Load
            // returns null when there is no such texture.
            return Resources.Load<Texture2D>(string.Format("Texture/Monster/{0}", monsterClass));
        }
    }
}
