using System;

namespace BlackSurvival.Model
{
    /// <summary>
    /// Turns the names the server and the scene use back into model values.
    /// </summary>
    public static class ModelEncoder
    {
        /// <summary>
        /// The enum value of that name; an unknown name gives the type's default value.
        /// </summary>
        public static T ConvertToModel<T>(string name) where T : struct
        {
            return ConvertToModel(default(T), name);
        }

        /// <summary>
        /// The enum value of that name, or defaultValue when no value has that name.
        /// </summary>
        public static T ConvertToModel<T>(T defaultValue, string name) where T : struct
        {
            T value;
            if (name != null && Enum.TryParse(name, false, out value) && Enum.IsDefined(typeof(T), value))
            {
                return value;
            }
            return defaultValue;
        }
    }
}
