// Stands in for NGUI's UISlider: a progress bar the player can set.
public class UISlider : UIProgressBar
{
}
