namespace __GEN
{
    internal class NetworkVariableSerializationHelper
    {
        [global::UnityEngine.RuntimeInitializeOnLoadMethod]
        internal static void InitializeSerialization()
        {
            // no NetworkVariables to initialize in funScrapCode
        }
    }
}
