/*
 * Script contract: Run receives a root object, Close takes no arguments.
 */
namespace DrabeTo
{
    public interface IScript
    {
        void Run(object rootObject);

        void Close();
    }
}
