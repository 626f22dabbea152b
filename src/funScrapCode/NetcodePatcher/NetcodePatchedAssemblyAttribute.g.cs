namespace funScrapCode.NetcodePatcher
{
    [System.AttributeUsage(System.AttributeTargets.Module)]
    internal class NetcodePatchedAssemblyAttribute : System.Attribute { }
}
