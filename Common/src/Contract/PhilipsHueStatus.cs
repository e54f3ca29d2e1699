namespace Contract.PhilipsHue
{
    /// <summary>
    /// A status of the bridge workflow that is sent to the clients.
    /// </summary>
    public enum PhilipsHueStatus
    {
        SYNAPSE_DISABLED
    }
}
