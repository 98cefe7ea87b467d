/*
 * Contract for forms offering one parameterless SetLanguage method with no return value.
 */
namespace AppClient
{
    internal interface ILangForm
    {
        void SetLanguage();
    }
}
