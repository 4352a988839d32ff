/*
 * Deserialization shape for an API reply envelope: code, message and error action, plus typed
 * results in the generic subclass.
 */
using Newtonsoft.Json;

namespace BlackSurvival.Model
{
    public class ApiResultContainer
    {
        [JsonProperty("cod")]
        public int code;

        /// <summary>
        /// Unlike its neighbours this field has no JsonProperty, so Newtonsoft matches it by its
        /// own name.
        /// </summary>
        public string msg;

        [JsonProperty("eac")]
        public ErrorAction errorAction;
    }
    public class ApiResultContainer<T> : ApiResultContainer
    {
        [JsonProperty("rst")]
        public T results;
    }
}
