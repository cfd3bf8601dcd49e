/// <summary>
/// What changed in a user-data update event (eEvents.OnUpdateUserData's int data); eDefault is the
/// plain update, on which UIChangeHeroModel shows the gold again.
/// </summary>
public enum eUpdateUserData
{
    eDefault = 0,
}
