/*
 * Wraps a mutable value that converts implicitly to T. Converting a null holder throws.
 */
namespace Valrolin.mylife.Apps.Services.Common
{
    public class cValueHolder<T>
    {
        public T Value { get; set; }

        public static implicit operator T(cValueHolder<T> poValue)
        {
            return poValue.Value;
        }
    }
}
