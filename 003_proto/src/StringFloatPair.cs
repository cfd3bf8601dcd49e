/// <summary>Represent key value pair</summary>
public class StringFloatPair
{
    public StringFloatPair(string type, float value){
        Key = type;
        Val = value;
    }

    public string Key {get; private set;}
    /// <summary>
    /// Val can change after construction; Key is fixed once set.
    /// </summary>
    public float Val {get; set;}
}
