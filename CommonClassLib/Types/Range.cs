/*
 * Holds a start value and an end value, and nothing checks their order.
 */
namespace CommonClassLib.Types
{
    /// <summary>
    /// 範囲（開始～終了）
    /// </summary>
    public class Range<T>
    {
        public T Start { get; set; }
        public T End { get; set; }
    }
}
