namespace galvenia.net.abst
{
    /// <summary>
    /// One stage of the receive chain: takes a pair of values and passes what it makes of them on.
    /// </summary>
    public interface INetFilter
    {
        void DoFilter<U, V>(U u, V v);
    }
}
