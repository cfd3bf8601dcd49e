/// <summary>
/// 组件接口
/// </summary>
public interface IComponent : System.IDisposable
{
    void Show();
    void Hide();
    void Delete();
    /// <summary>
    /// Init reports success or failure as a bool for the given item id.
    /// </summary>
    bool Init(int itemId);
    float GetPosY();
}
