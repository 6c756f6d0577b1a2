/*
 * Groups five public float values into one plain, mutable record.
 */
namespace PrileBex
{
    public class MinoltaData
    {
        /// <summary>
        /// All five start at zero until a caller assigns them.
        /// </summary>
        public float Tcp, Ev, duv, x, y;

        public MinoltaData() { }
    }
}
