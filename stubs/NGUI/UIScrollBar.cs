// Stands in for NGUI's UIScrollBar: a slider that shows a scroll view's position.
public class UIScrollBar : UISlider
{
}
