/*
 * Five main display views; Graphics is 0 and thus the default value.
 */
namespace DrabeTo
{
    public enum MainDisplay
    {
        Graphics,
        Cluster,
        Download,
        Config,
        Help
    }
}
