/*
 * Deserializes JSON text into typed objects with Newtonsoft.Json through one lazily created
 * instance. Instance tests _core outside the lock and again inside it, so concurrent first calls
 * still build only one object.
 */
using Newtonsoft.Json;

namespace SELDAZO.Common
{
    /// <summary>
    /// Json序列化和反序列号
    /// </summary>
    public class JsonUtility
    {
        private static JsonUtility _core = null;
        private readonly static object _lock = new object();

        private JsonUtility()
        {
        }
        /// <summary>
        /// get instance
        /// </summary>
        public static JsonUtility Instance
        {
            get
            {
                if (_core == null)
                {
                    lock (_lock)
                    {
                        if (_core == null)
                            _core = new JsonUtility();
                    }
                }

                return _core;
            }
        }
        /// <summary>
        /// 转成对象
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="json"></param>
        /// <returns></returns>
        public T JsonToObject<T>(string json)
        {
            // No settings or converters are passed, so Newtonsoft's defaults decide how the JSON
            // maps onto the members of T.
            return JsonConvert.DeserializeObject<T>(json);
        }
    }
}
