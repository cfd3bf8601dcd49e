/// <summary>
/// Pairs an integer cipherId with an integer cipherState; both are plain public fields with no
/// checks.
/// </summary>
public struct Cipher
{
    public int cipherId;
    public int cipherState;
};
