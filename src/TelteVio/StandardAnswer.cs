/*
 * Plain data holder for a numeric value, an error hint and an integer result.
 */
namespace TelteVio
{
    public class StandardAnswer
    {
        public double Value;
        public string ErrorHint;
        public int result;
    }
}
