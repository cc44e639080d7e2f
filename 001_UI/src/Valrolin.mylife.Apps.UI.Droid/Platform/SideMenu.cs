/*
 * Implements iSideMenu with no effect: it always reports disabled and closed, ignores writes to
 * IsEnabled, and Toggle does nothing.
 */
using Valrolin.mylife.Apps.UI.Core.Platform;

namespace Valrolin.mylife.Apps.UI.Droid.Platform
{
  
    public class SideMenuMock : iSideMenu
    {

        #region iSideMenu Implementation

        public bool IsEnabled { get { return false; } set { } }

        public bool IsMenuOpened { get { return false; } }

        public void Toggle()
        {
        }

        #endregion
    }
}
