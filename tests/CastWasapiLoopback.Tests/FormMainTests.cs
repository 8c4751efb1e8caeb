/*
 * xUnit tests that build a new FormMain for each test, show it, and drive it the way a user would,
 * by setting checkbox states and clicking buttons. After each action they pump the message loop
 * until labels, button texts or casting state reach the expected values. Private fields of the
 * form are read through reflection on every access. A timer closes any message box that opens and
 * records its text, so tests can assert that no error was shown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using AudioDjStudioApi;
using AudioDjStudioApi.Tests;
using Xunit;

namespace CastWasapiLoopback.Tests
{
    // Drives FormMain as Program.Main creates it. The stand-in has two render devices and their
    // loopback twins; its castings start and stop at once, and a Windows Media network casting
    // is joined by two clients named after its port.
    public class FormMainTests : IDisposable
    {
        private const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;
        /// <summary>
        /// Holds the text of each message box that m_boxCloser closed; most casting tests end by
        /// asserting it is empty.
        /// </summary>
        private readonly List<string> m_messages = new List<string>();
        private readonly System.Windows.Forms.Timer m_boxCloser;
        /// <summary>
        /// Created by the field initializer before the constructor body runs, but only shown after
        /// the box closer has started.
        /// </summary>
        private readonly FormMain m_form = new FormMain();

        public FormMainTests()
        {
            // Started before Show so that boxes raised while the form loads are also closed and
            // recorded.
            m_boxCloser = Forms.CloseMessageBoxes(m_messages);
            m_form.Show();
            // The form fills the device list during load; tests start only once it has items.
            Forms.Pump(() => Combo.Items.Count > 0);
        }

        public void Dispose()
        {
            // The condition never holds, so this just runs the message loop for 200 ms and lets
            // pending events finish before the form is closed.
            Forms.Pump(() => false, 200);
            // A test may already have closed the form itself, as the closing test does.
            if (!m_form.IsDisposed)
            {
                m_form.Close();
            }
            m_boxCloser.Dispose();
        }

        private T Get<T>(object owner, string name)
        {
            // Looks the field up on the owner's runtime type and accepts either public or private
            // instance fields.
            return (T)owner.GetType().GetField(name, Private | BindingFlags.Public).GetValue(owner);
        }

        /// <summary>
        /// Each property reads the field anew, so it sees whatever the form holds at that moment.
        /// </summary>
        private ComboBox Combo => Get<ComboBox>(m_form, "comboDevices");
        private FormShoutcast Shoutcast => Get<FormShoutcast>(m_form, "frmShoutcast");
        private FormWma Wma => Get<FormWma>(m_form, "frmWma");
        private Label Clients => Get<Label>(m_form, "labelWmaClients");
        /// <summary>
        /// Ids of the current Shoutcast and Windows Media castings; 0 means none was created.
        /// </summary>
        private int ShoutcastId => Get<int>(m_form, "m_nCastingUniqueID");
        private int WmaId => Get<int>(m_form, "m_nCastingWmaUniqueID");
        private IWASAPIMan Wasapi => m_form.m_audioAPI.WASAPI;

        private bool LoopbackStarted(int nDevice) => Wasapi.DeviceIsStarted(nDevice, enumWasapiDeviceTypes.WASAPI_ENDPOINT_LOOPBACK);

        // Toggles a connection button as a click does and returns its text right after the click.
        private string Toggle(CheckBox button, bool bChecked)
        {
            // The form enables the button only after its own checks, so wait for that first.
            // Setting Checked runs the handler at once, so the text returned is the one the
            // handler set before any pumping, such as ">>> Connecting... <<<".
            Forms.Pump(() => button.Enabled);
            button.Checked = bChecked;
            return button.Text;
        }

        private void CastToShoutcast()
        {
            // Without a server address the Shoutcast connect button stays disabled, as the test
            // further down shows.
            Shoutcast.TextServerAddress.Text = "localhost:8000";
            Assert.Equal(">>> Connecting... <<<", Toggle(m_form.CheckConnectionShoutcast, true));
            Assert.True(Forms.Pump(() => m_form.CheckConnectionShoutcast.Text == "Disconnect"));
        }

        [Fact]
        public void StartListsTheRenderDevicesOfTheLoopbackDevices()
        {
            Assert.Equal(new[] { "Speakers (stand-in render device)", "Headphones (stand-in render device)" }, Combo.Items.Cast<string>());
            // The first render device is selected by default, so casting uses loopback device 0
            // unless a test picks another.
            Assert.Equal(0, Combo.SelectedIndex);
            Assert.False(Shoutcast.Visible);
            Assert.False(Wma.Visible);
        }

        [Fact]
        public void ShoutcastSettingsShowAndHideWhenTheUserClosesThem()
        {
            m_form.CommandShoutcastSettings.PerformClick();
            Assert.True(Shoutcast.Visible);
            Shoutcast.TextMountName.Text = "/live";
            // Closing only hides the settings form: it is not disposed, and reopening it still
            // shows the text typed earlier.
            Shoutcast.Close();
            Assert.False(Shoutcast.Visible);
            Assert.False(Shoutcast.IsDisposed);
            m_form.CommandShoutcastSettings.PerformClick();
            Assert.True(Shoutcast.Visible);
            Assert.Equal("/live", Shoutcast.TextMountName.Text);
        }

        [Fact]
        public void ShoutcastConnectStaysDisabledWhileTheServerAddressIsEmpty()
        {
            // Pump returns false because the button never became enabled during the 300 ms wait.
            Assert.False(Forms.Pump(() => m_form.CheckConnectionShoutcast.Enabled, 300));
            Shoutcast.TextServerAddress.Text = "localhost:8000";
            Assert.True(Forms.Pump(() => m_form.CheckConnectionShoutcast.Enabled));
        }

        [Fact]
        public void CastingToShoutcastConnectsAndDisconnects()
        {
            // Selecting the second entry makes the casting use loopback device 1, which is checked
            // right after connecting.
            Combo.SelectedIndex = 1;
            CastToShoutcast();
            Assert.True(LoopbackStarted(1));
            Assert.True(m_form.m_audioAPI.CastingIsActive(ShoutcastId));
            // While a Shoutcast casting runs, the Windows Media connect button stays disabled; it
            // is enabled again once the casting stops.
            Assert.False(Forms.Pump(() => m_form.CheckConnectionWma.Enabled, 300));

            m_form.CheckConnectionShoutcast.Checked = false;
            Assert.True(Forms.Pump(() => m_form.CheckConnectionShoutcast.Text == "Connect"));
            Assert.False(LoopbackStarted(1));
            Assert.False(m_form.m_audioAPI.CastingIsActive(ShoutcastId));
            Assert.True(Forms.Pump(() => m_form.CheckConnectionWma.Enabled));
            Assert.Empty(m_messages);
        }

        [Fact]
        public void ConnectOnALoopbackDeviceAlreadyStartedCreatesNoCasting()
        {
            // Device 0 is started here, outside the form, so the form's own connect attempt finds
            // it busy.
            Wasapi.DeviceStartShared(0, enumWasapiDeviceTypes.WASAPI_ENDPOINT_LOOPBACK, enumWasapiChannelModes.kWasapiStereoToMono, 0, 0);
            Shoutcast.TextServerAddress.Text = "localhost:8000";
            Assert.Equal("Connect", Toggle(m_form.CheckConnectionShoutcast, true));
            Assert.Equal(0, ShoutcastId);
            // Gives a delayed message box time to appear before asserting that none did.
            Forms.Pump(() => false, 200);
            Assert.Empty(m_messages);
        }

        [Fact]
        public void WmaSettingsShowAndPublishingPointConnectNeedsAnUrl()
        {
            m_form.buttonSettingsWma.PerformClick();
            Assert.True(Wma.Visible);
            // The settings form keeps a reference back to the main form that opened it.
            Assert.Same(m_form, Wma.frmMain);
            Wma.radioButtonPublishingPoint.Checked = true;
            // Choosing publishing-point mode without a URL keeps the connect button disabled.
            Assert.False(Forms.Pump(() => m_form.CheckConnectionWma.Enabled, 300));
            Wma.TextPublishingPointURL.Text = "http://localhost:8080";
            Assert.True(Forms.Pump(() => m_form.CheckConnectionWma.Enabled));
            Wma.Close();
            Assert.False(Wma.Visible);
        }

        [Fact]
        public void CastingToAPublishingPointConnectsAndDisconnects()
        {
            Wma.radioButtonPublishingPoint.Checked = true;
            Wma.TextPublishingPointURL.Text = "http://localhost:8080";
            Assert.Equal(">>> Connecting... <<<", Toggle(m_form.CheckConnectionWma, true));
            Assert.True(Forms.Pump(() => m_form.CheckConnectionWma.Text == "Disconnect"));
            Assert.False(m_form.CheckConnectionShoutcast.Enabled);
            // The client count is shown only for network-port castings, not for a publishing
            // point.
            Assert.False(Clients.Visible);

            // The button reads "Connect" at once, but the casting ends later, so the test waits
            // for CastingIsActive to turn false.
            Assert.Equal("Connect", Toggle(m_form.CheckConnectionWma, false));
            Assert.False(LoopbackStarted(0));
            Assert.True(Forms.Pump(() => !m_form.m_audioAPI.CastingIsActive(WmaId)));
            Assert.Empty(m_messages);
        }

        // A casting's id is never given again: the Windows Media casting after a stopped Shoutcast
        // one has its own id, its Started event is taken as its own and it can be stopped.
        [Fact]
        public void APublishingPointAfterAStoppedShoutcastCastingHasItsOwnIdAndStops()
        {
            CastToShoutcast();
            // Kept so it can be compared with the id of the next casting and checked as no longer
            // active.
            int nStopped = ShoutcastId;
            m_form.CheckConnectionShoutcast.Checked = false;
            Assert.True(Forms.Pump(() => m_form.CheckConnectionShoutcast.Text == "Connect" && m_form.CheckConnectionWma.Enabled));

            Wma.radioButtonPublishingPoint.Checked = true;
            Wma.TextPublishingPointURL.Text = "http://localhost:8080";
            Toggle(m_form.CheckConnectionWma, true);
            Assert.NotEqual(nStopped, WmaId);
            Assert.False(m_form.m_audioAPI.CastingIsActive(nStopped));
            Assert.True(Forms.Pump(() => m_form.CheckConnectionWma.Text == "Disconnect" && m_form.CheckConnectionWma.Enabled));
            Assert.Equal("Connect", m_form.CheckConnectionShoutcast.Text);

            Assert.Equal("Connect", Toggle(m_form.CheckConnectionWma, false));
            Assert.True(Forms.Pump(() => !m_form.m_audioAPI.CastingIsActive(WmaId) && m_form.CheckConnectionShoutcast.Enabled));
            Assert.Empty(m_messages);
        }

        [Fact]
        public void CastingToANetworkPortShowsItsClientsAndTheirList()
        {
            Wma.TextPort.Text = "9090";
            Assert.Equal(">>> Connecting... <<<", Toggle(m_form.CheckConnectionWma, true));
            Assert.True(Forms.Pump(() => Clients.Text == "Connected clients: 2" && m_form.buttonViewList.Visible));
            Assert.Equal("Disconnect", m_form.CheckConnectionWma.Text);

            FormIpList list = Get<FormIpList>(m_form, "frmIpList");
            string[] ips = null;
            bool bVisible = false;
            // The callback runs while the list is open as a modal dialog. It captures the list
            // form's visibility flag and the items of its only ListBox, before the dialog is
            // closed.
            Forms.ClickWithModals(m_form, m_form.buttonViewList, modal =>
            {
                bVisible = list.m_bVisible;
                ips = modal.Controls.OfType<ListBox>().Single().Items.Cast<string>().ToArray();
            });
            Assert.True(bVisible);
            // Once the modal dialog is closed, the flag is cleared again.
            Assert.False(list.m_bVisible);
            Assert.Equal(new[] { "127.0.0.1:9090", "127.0.0.2:9090" }, ips);

            m_form.CheckConnectionWma.Checked = false;
            Assert.True(Forms.Pump(() => !Clients.Visible && !m_form.buttonViewList.Visible));
            // Disconnecting hides the count and resets it to 0 rather than leaving the last value.
            Assert.Equal("Connected clients: 0", Clients.Text);
        }

        [Fact]
        public void ClosingStopsTheLoopbackDeviceAndClosesTheSettings()
        {
            CastToShoutcast();
            // Closing the main form while casting must stop loopback device 0 and dispose both
            // settings forms.
            m_form.Close();
            Assert.False(LoopbackStarted(0));
            Assert.True(Shoutcast.IsDisposed);
            Assert.True(Wma.IsDisposed);
        }

        [Fact]
        public void DeviceDescriptionsHoldOnlyTheirOwnTextAndABadIndexHasNone()
        {
            Assert.Equal("Headphones (stand-in render device)", Wasapi.DeviceGetDesc(1, enumWasapiDeviceTypes.kWasapiDeviceRender));
            Assert.Equal("Speakers (stand-in render device)", Wasapi.DeviceGetDesc(0, enumWasapiDeviceTypes.kWasapiDeviceRender));
            // An index of -1 returns an empty string and leaves a non-zero LastError.
            Assert.Equal("", Wasapi.DeviceGetDesc(-1, enumWasapiDeviceTypes.kWasapiDeviceRender));
            Assert.NotEqual(enumErrorCodes.ERR_NOERROR, m_form.m_audioAPI.LastError);
        }

        // A stopped casting gives its place back: one run connects more times than the engine
        // holds castings at once.
        [Fact]
        public void ConnectingAgainAndAgainStartsACastingEachTime()
        {
            Shoutcast.TextServerAddress.Text = "localhost:8000";
            // Each pass must go through the full connect-then-disconnect cycle; the message on the
            // second assertion names the pass that failed.
            for (int i = 0; i < 40; i++)
            {
                Assert.Equal(">>> Connecting... <<<", Toggle(m_form.CheckConnectionShoutcast, true));
                Assert.True(Forms.Pump(() => m_form.CheckConnectionShoutcast.Text == "Disconnect"), "connection " + (i + 1));
                m_form.CheckConnectionShoutcast.Checked = false;
                Assert.True(Forms.Pump(() => m_form.CheckConnectionShoutcast.Text == "Connect"));
            }
            Assert.Empty(m_messages);
        }
    }
}
