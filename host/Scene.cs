// The start's scene (no counterpart in the game): the objects that the game's scene has and the
// program looks up, and the game's behaviour pointing at the server. The tests build the same.
using com.selmeren.bingotournament.client;
using com.selmeren.client;
using com.selmeren.client.gui.ugui;
using games.renranex.client;
using Plugins.Facebook;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Host
{
	public static class Scene
	{
		/// The scene's own objects, as the game's scene has them.
		public static void Build(bool dice, string server, string port)
		{
			var camera = new GameObject("Main Camera");
			camera.AddComponent<Camera>();

			var canvas = new GameObject("Main Canvas");
			canvas.AddComponent<Canvas>();
			canvas.AddComponent<MyCanvasScaler>();
			var rootPane = new GameObject("JRootPane");
			rootPane.transform.SetParent(canvas.transform, false);

			new GameObject("Listeners");
			// The object that takes the device's picture picker's answer.
			new GameObject("ImagePickerListener").AddComponent<Plugins.ImagePickerListener>();

			var eventSystem = new GameObject("EventSystem");
			eventSystem.AddComponent<EventSystem>();

			// The scene's managers that the code reaches through their static instance.
			new GameObject("SpriteManager").AddComponent<SpriteManager>();
			new GameObject("FacebookConnector").AddComponent<FacebookConnector>();

			var game = new GameObject(dice ? "PDClient" : "BTClient");
			game.SetActive(false);
			ClientBehaviour behaviour = dice ? (ClientBehaviour) game.AddComponent<PDBehaviour>() : game.AddComponent<BTBehaviour>();
			behaviour.Server = server;
			behaviour.Port = port;
			game.SetActive(true);
		}
	}
}
