namespace Bralavia.Core.Interfaces
{
    /// <summary>
    /// UnMask is expected to reverse Mask for the same text.
    /// </summary>
    public interface IMaskHelper
    {
        /// <summary>
        /// Objfusca un texto
        /// </summary>
        string Mask(string itemToMask);

        /// <summary>
        /// Desobjfusca un texto
        /// </summary>
        string UnMask(string itemToUnMask);
    }
}
