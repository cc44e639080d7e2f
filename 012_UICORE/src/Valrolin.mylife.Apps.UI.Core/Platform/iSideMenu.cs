/*
 * Abstracts a side menu that can be enabled, queried for openness and toggled.
 */
namespace Valrolin.mylife.Apps.UI.Core.Platform
{
    public interface iSideMenu
    {
        bool IsEnabled { get; set; }
        bool IsMenuOpened { get; }

        void Toggle();
    }
}
