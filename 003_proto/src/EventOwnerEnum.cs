/// <summary>
/// The part of the main menu a main-menu refresh event is for (its int data, as
/// UIMainMenu.OnRefresh_MainMenu tells them apart: 3 refreshes the castle's resource counts).
/// </summary>
public enum EventOwnerEnum
{
    RESOURCE = 3,
}
