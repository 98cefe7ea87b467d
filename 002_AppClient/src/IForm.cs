/*
 * Contract for forms offering a refresh call, a DataRow property and a Channel string.
 */
namespace AppClient
{
    using System.Data;

    internal interface IForm
    {
        void RefreshForm();

        DataRow DevRow { get; set; }

        string Channel { get; set; }
    }
}
