/// <summary>
/// Something a pool hands out again after use; ReuseReset restores it for the next use.
/// </summary>
public interface IPoolItem
{
    void ReuseReset();
}
