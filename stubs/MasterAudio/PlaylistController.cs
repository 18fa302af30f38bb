// Stand-in for Master Audio's PlaylistController: one per name, holding its current playlist.
using System.Collections.Generic;

namespace DarkTonic.MasterAudio
{
    public class PlaylistController
    {
        static readonly Dictionary<string, PlaylistController> controllers = new Dictionary<string, PlaylistController>();

        public string startPlaylistName;

        public static PlaylistController InstanceByName(string playlistControllerName, bool errorIfNotFound = true)
        {
            PlaylistController controller;
            // An unknown name makes a new controller; Master Audio returns null instead.
            if (!controllers.TryGetValue(playlistControllerName, out controller))
            {
                controller = new PlaylistController();
                controllers[playlistControllerName] = controller;
            }
            return controller;
        }
    }
}
