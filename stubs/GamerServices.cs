// Stand-in for XNA Framework 3.1 (Microsoft.Xna.Framework.GamerServices): Xbox LIVE sign-in, the Guide,
// the Marketplace and the storage-device selector. Not Microsoft's code: written from the game's calls.
// The game is always a trial: the Marketplace shows its offer and sells nothing, and only a test's own
// call (Guide.Bought, seen by the tests alone) makes the game bought. A signed-in gamer is signed in to
// LIVE and allowed to purchase. The selector ends at once, with a device over Storage/ in the working directory
// (or none after the nodevice command), and calls the game back either way.
using System;
using System.IO;
using System.Threading.Tasks;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Storage;

namespace Microsoft.Xna.Framework.GamerServices
{
    public class GamerServicesComponent : GameComponent
    {
        public GamerServicesComponent(Game game) : base(game) { }
    }

    public static class Guide
    {
        internal static bool Bought;
        internal static bool NoDevice;
        static StorageDevice device;

        public static bool IsTrialMode { get { return !Bought; } }
        public static bool IsVisible { get; internal set; }

        internal static void Reset()
        {
            IsVisible = false;
            NoDevice = false;
            device = null;
        }

        internal static void Unplug()
        {
            if (device != null) { device.IsConnected = false; }
        }

        public static void ShowMarketplace(PlayerIndex player)
        {
            Screen.Note("marketplace: the offer was shown to player " + player + "; the stand-in sells nothing");
        }

        public static IAsyncResult BeginShowStorageDeviceSelector(AsyncCallback callback, object state)
        {
            TaskCompletionSource<StorageDevice> selection = new TaskCompletionSource<StorageDevice>(state);
            if (NoDevice)
            {
                NoDevice = false;
                selection.SetResult(null);
            }
            else
            {
                device = new StorageDevice(Path.Combine(Directory.GetCurrentDirectory(), "Storage"));
                selection.SetResult(device);
            }
            // This completes and calls back before returning. In XNA the selector is shown to the
            // player and the callback comes once a choice is made.
            callback(selection.Task);
            return selection.Task;
        }

        public static StorageDevice EndShowStorageDeviceSelector(IAsyncResult result)
        {
            return ((Task<StorageDevice>)result).Result;
        }
    }

    public class Gamer
    {
        public string Gamertag { get; internal set; }
        public static SignedInGamerCollection SignedInGamers { get; } = new SignedInGamerCollection();
    }

    public class SignedInGamer : Gamer
    {
        /// <summary>
        /// This is always true here, whereas XNA reports whether the gamer is actually signed in to
        /// LIVE.
        /// </summary>
        public bool IsSignedInToLive { get { return true; } }
        public GamerPrivileges Privileges { get; } = new GamerPrivileges();

        public static event EventHandler<SignedInEventArgs> SignedIn;
        public static event EventHandler<SignedOutEventArgs> SignedOut;

        internal static void RaiseSignedIn() { SignedIn?.Invoke(null, new SignedInEventArgs()); }
        internal static void RaiseSignedOut() { SignedOut?.Invoke(null, new SignedOutEventArgs()); }
    }

    public class GamerPrivileges
    {
        public bool AllowPurchaseContent { get { return true; } }
    }

    public class SignedInEventArgs : EventArgs { }
    public class SignedOutEventArgs : EventArgs { }

    public class SignedInGamerCollection
    {
        readonly SignedInGamer[] gamers = new SignedInGamer[4];

        public SignedInGamer this[PlayerIndex index] { get { return gamers[(int)index]; } }

        internal void Reset() { Array.Clear(gamers); }

        internal void SignIn(PlayerIndex index, string gamertag)
        {
            SignOut(index);
            gamers[(int)index] = new SignedInGamer { Gamertag = gamertag };
            SignedInGamer.RaiseSignedIn();
        }

        internal void SignOut(PlayerIndex index)
        {
            if (gamers[(int)index] == null) { return; }
            gamers[(int)index] = null;
            SignedInGamer.RaiseSignedOut();
        }
    }
}
