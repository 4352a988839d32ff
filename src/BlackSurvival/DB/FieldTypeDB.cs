/*
 * Looks up a map-picture code by field number in a deserialized field table, and gets a field's
 * display name from LocalizationDB by a key built from the same number.
 */
using System.Collections.Generic;

namespace BlackSurvival.DB
{
    /// <summary>
    /// Areas of the battle map (Resources/GameDB/field): the code of each area's map picture.
    /// </summary>
    public class FieldTypeDB
    {
        public class Field
        {
            public int field;
            public string mapCode;
        }

        public class Model
        {
            public List<Field> field = new List<Field>();
        }

        private readonly Model model;

        public FieldTypeDB(Model model)
        {
            this.model = model;
        }

        public string GetMapCode(int field)
        {
            Field data = model.field.Find(x => x.field == field);
            // An unknown field number gives an empty string, never null, and List.Find returns the
            // first row when numbers repeat.
            return data != null ? data.mapCode : string.Empty;
        }

        public string GetFieldName(int field)
        {
            // The name comes from LocalizationDB, not from the table: field 3 gives the key
            // Field/Name/3.
            return LocalizationDB.IgnoreDynamic(string.Format("Field/Name/{0}", field));
        }
    }
}
