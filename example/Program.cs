// The start: does the host's part. It composes in C# the scene and prefabs that the editor would hold,
// runs the engine's frames and reads one command a line: click NAME, wait SECONDS, show.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Example;

Scene.Build("playerprefs.txt");
Console.WriteLine(Scene.Usage);
string line;
while (!Scene.quit && (line = Console.ReadLine()) != null) {
	Scene.Run(line, Console.Out);
}

namespace Example
{
	public static class Scene
	{
		public const float Step = 1 / 30f;
		public const string Usage = "commands: click NAME, wait SECONDS, show";

		/// <summary>Set when the game calls Application.Quit.</summary>
		public static bool quit { get; private set; }

		static Scene()
		{
			Application.quitting += () => quit = true;
		}

		/// <summary>Composes the scene, keeps PlayerPrefs in prefsFile and runs the first frame.</summary>
		public static void Build(string prefsFile)
		{
			Engine.Reset();
			quit = false;
			PlayerPrefs.Open(prefsFile);
			LayerMask.names[8] = "Cell";
			LayerMask.names[9] = "Ball";

			Obj("Main Camera", null, 0, 0, "MainCamera").AddComponent<Camera>().transform.localPosition = new Vector3(0, 0, -10);
			GameObject message = Obj("Message", null, 0, 3, Tags.MESSAGE);
			message.AddComponent<CanvasGroup>();
			message.AddComponent<Message>();
			Label(message, "txtMsg");
			Obj("MenuManager", null, 0, 0, Tags.MENUMANAGER).AddComponent<MenuManager>();
			GameManager manager = Obj("GameManager", null, 0, 0, Tags.GAMEMANAGER).AddComponent<GameManager>();
			manager.prefabMenus = Menu();
			manager.prefabNextPanel = NextLevelPanel();
			manager.prefabExitDialog = ExitDialog();

			GameObject explosion = Engine.Prefab("Explosion");
			explosion.AddComponent<ExplosionController>();
			GameObject cash = Engine.Prefab("CashFloat");
			CashFloat cashFloat = cash.AddComponent<CashFloat>();
			cashFloat.txtText = Obj("txtText", cash).AddComponent<TextMesh>();
			cashFloat.txtShadow = Obj("txtShadow", cash).AddComponent<TextMesh>();
			Resources.Add("Prefabs/CashFloat", cash);

			// The station: the hook's EndPoint swings just outside the zone collider, StartPoint's lies inside it,
			// wide enough that a returning hook (up to 1 unit a frame with two power-ups) can't step past its centre.
			GameObject station = Obj("Station", null, 0, 4, Tags.STATION);
			station.AddComponent<StationController>();
			StationMovement move = station.AddComponent<StationMovement>();
			station.AddComponent<AudioSource>();
			station.AddComponent<SphereCollider>().radius = 1.3f;
			move.audio_drag_slow = Sound("audio_drag_slow");
			move.audio_drag_fast = Sound("audio_drag_fast");
			move.StartPoint = Obj("StartPoint", station, 0, 0, Tags.STATION_START);
			move.StartPoint.AddComponent<SphereCollider>().radius = 0.8f;
			move.EndPoint = Obj("EndPoint", station, 0, -2, Tags.HAND_CONTROLLER);
			move.EndPoint.AddComponent<SphereCollider>().radius = 0.2f;
			HandController hand = move.EndPoint.AddComponent<HandController>();
			hand.audio_get_score = Sound("audio_get_score");
			hand.audio_gold_catched = Sound("audio_gold_catched");
			hand.hand_open = new Sprite { name = "hand_open" };
			hand.hand_close = new Sprite { name = "hand_close" };
			Obj("Hand", move.EndPoint).AddComponent<SpriteRenderer>().sprite = hand.hand_open;
			Obj("Gear", station, 0.5f, 0.3f).AddComponent<GearRotation>();
			RopeController rope = Obj("Rope", station).AddComponent<RopeController>();
			rope.gameObject.AddComponent<LineRenderer>();
			rope.start = move.StartPoint.transform;
			rope.end = move.EndPoint.transform;
			station.AddComponent<GizmosInfo>();
			foreach ((float x, float y, float width, float height) in new[] { (-9f, 0f, 1f, 14f), (9f, 0f, 1f, 14f), (0f, -5f, 19f, 1f), (0f, 6.5f, 19f, 1f) }) {
				Obj("Wall", null, x, y, Tags.WALL).AddComponent<BoxCollider>().size = new Vector3(width, height, 1);
			}

			// The HUD. btnNextLevel comes before the Board, so its own Start hides it before the Board's runs.
			GameObject next = Btn<btnNextLevel>(null, "btnNextLevel").gameObject;
			Board board = Obj("Board", null, 0, 5.5f, Tags.BOARD).AddComponent<Board>();
			board.txtMoney = Label(board.gameObject, "txtMoney");
			board.txtGoal = Label(board.gameObject, "txtGoal");
			board.txtLevel = Label(board.gameObject, "txtLevel");
			board.btnNextLevel = next.GetComponent<Button>();
			GameObject timer = Obj("Timer", null, 6, 5.5f);
			timer.AddComponent<Text>();
			timer.AddComponent<Timer>();
			LPanel panel = Obj("LPanel", null, -7, 5, Tags.LPANEL).AddComponent<LPanel>();
			BtnBombTimer bombTimer = Btn<BtnBombTimer>(panel.gameObject, "btnBombTimer");
			bombTimer.txtNumber = Label(bombTimer.gameObject, "txtBombTimer");
			bombTimer.prefabBomb = Engine.Prefab("BombTimer");
			bombTimer.prefabBomb.AddComponent<BombTimerMovement>().speed = 15;
			BombTimerController thrown = bombTimer.prefabBomb.AddComponent<BombTimerController>();
			thrown.prefabExplosion = explosion;
			thrown.audio_explosion = Sound("audio_explosion");
			bombTimer.prefabBomb.AddComponent<SphereCollider>().radius = 0.3f;
			panel.btnBombTimer = bombTimer.gameObject;
			BtnPowerUp powerUp = Btn<BtnPowerUp>(panel.gameObject, "btnPowerUp");
			powerUp.txtNumber = Label(powerUp.gameObject, "txtPowerUp");
			powerUp.audio_powerup = Sound("audio_powerup");
			powerUp.prefabPowerUpEffect = Engine.Prefab("PowerUpEffect");
			powerUp.prefabPowerUpEffect.tag = Tags.POWERUP;
			powerUp.prefabPowerUpEffect.AddComponent<PowerUpController>();
			powerUp.prefabPowerUpEffect.AddComponent<PowerUpEffect>();
			powerUp.prefabPowerUpEffect.AddComponent<SpriteRenderer>().sprite = new Sprite { name = "powerup" };
			panel.btnPowerUp = powerUp.gameObject;
			BtnTap tap = Btn<BtnTap>(null, "btnTap");
			tap.GetComponent<Button>().onClick.AddPersistentListener(tap.action);
			Btn<btnMenu>(null, "btnMenu").pref_menu = manager.prefabMenus;

			GameController game = Obj("GameController", null, 0, 0, Tags.GAME_CONTROLLER).AddComponent<GameController>();
			game.InitNumberBombTimer = 1;
			game.InitNumberPowerUp = 1;
			game.totalTime = 60;
			game.levels = new[] {
				Level("Level1", explosion, ("GoldSmall", Tags.GOLD, 100, 20, 0, 4), ("GoldBig", Tags.GOLD, 250, 60, 30, 6),
					("Box", Tags.BOX, 0, 30, -30, 5), ("Worm", Tags.WORM, 50, 0, 60, 5), ("Bomb", Tags.BOMB, -50, 0, -60, 5)),
				Level("Level2", explosion, ("GoldHuge", Tags.GOLD, 500, 80, 20, 7), ("GoldSmall", Tags.GOLD, 150, 20, -20, 5),
					("Box", Tags.BOX, 0, 30, 50, 4), ("Worm", Tags.WORM, 80, 0, -55, 6), ("Bomb", Tags.BOMB, -100, 0, 70, 6)),
			};
			Engine.Frame(Step);
		}

		/// <summary>Runs one typed command.</summary>
		public static void Run(string line, TextWriter output)
		{
			string[] words = line.Trim().Split(' ', 2);
			string arg = words.Length > 1 ? words[1].Trim() : "";
			if (words[0] == "click") {
				Button button = Engine.Active().Select(g => g.GetComponent<Button>()).LastOrDefault(b => b != null && b.name == arg);
				if (button == null) {
					output.WriteLine("no active button " + arg);
				} else {
					Engine.Frame(Step, button.onClick.Invoke);
				}
			} else if (words[0] == "wait" && float.TryParse(arg, NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds)) {
				for (int n = (int)Math.Round(seconds / Step); n > 0 && !quit; n--) {
					Engine.Frame(Step);
				}
			} else if (words[0] == "show") {
				Show(output);
			} else if (words[0] != "") {
				output.WriteLine(Usage);
			}
		}

		/// <summary>The hook's angle from straight down, in degrees, positive to the right.</summary>
		public static float Angle() => AngleTo(StationController.getStationController().getMovement().getEndPoint().transform.position);

		/// <summary>The angle of a point as seen from StartPoint, measured as the hook's is.</summary>
		public static float AngleTo(Vector3 point)
		{
			Vector3 d = point - StationController.getStationController().getMovement().getStartPoint().transform.position;
			return (float)(Math.Atan2(d.x, -d.y) * 180 / Math.PI);
		}

		static void Show(TextWriter output)
		{
			GameObject[] active = Engine.Active().ToArray();
			foreach (GameObject g in active) {
				string text = g.GetComponent<Text>()?.text ?? g.GetComponent<TextMesh>()?.text;
				if (text != null && !Hidden(g)) {
					output.WriteLine(g.name + ": " + text);
				}
			}
			GameController game = GameController.GetGameController();
			output.WriteLine("game: " + (game.isEnded() ? "ended" : game.isPaused() ? "paused" : "running"));
			output.WriteLine("buttons: " + string.Join(" ", active.Where(g => g.GetComponent<Button>() != null).Select(g => g.name)));
			output.WriteLine("hook: " + StationController.getStationController().getMovement().getStatus() + ", angle " + Angle().ToString("F0"));
			output.WriteLine("items: " + string.Join(", ", active.Where(g => g.GetComponent<Item>() != null).Select(g => g.name + " " + g.transform.position)));
			output.WriteLine("menus: " + string.Join(" ", active.Where(g => g.GetComponent<MenuPanel>() != null || g.GetComponent<NextPanel>() != null || g.GetComponent<ExitConfirmDialog>() != null).Select(g => g.name)));
			output.WriteLine("banner: " + (StartApp.StartAppWrapper.banner != null ? "shown" : "none"));
		}

		/// <summary>Under a CanvasGroup at alpha 0.</summary>
		static bool Hidden(GameObject g) => g.GetComponent<CanvasGroup>()?.alpha == 0 || (g.transform.parent != null && Hidden(g.transform.parent.gameObject));

		static GameObject Menu()
		{
			GameObject menu = Engine.Prefab("Menu");
			menu.AddComponent<MenuPanel>();
			Label(menu, "Caption", "Menu");
			Label(menu, "Message");
			Btn<btnResume>(menu, "btnResume");
			Btn<btnNewGame>(menu, "btnNewGame");
			Btn<btnShowLeaderboard>(menu, "btnShowLeaderboard");
			Btn<btnExit>(menu, "btnExit");
			InfoPanel info = Obj("InfoPanel", menu).AddComponent<InfoPanel>();
			info.txtHighscore = Label(info.gameObject, "txtHighscore");
			info.txtHighLevel = Label(info.gameObject, "txtHighLevel");
			info.txtScore = Label(info.gameObject, "txtScore");
			GameObject scores = Obj("ScoreBoard", menu, 0, 0, Tags.SCOREBOARD);
			scores.AddComponent<ScoreBoard>().slots = Enumerable.Range(1, 5).Select(i => {
				GameObject slot = Obj("Slot" + i, scores);
				slot.AddComponent<ScoreBoardSlot>();
				Label(slot, "Score");
				return slot;
			}).ToArray();
			AdSharing sharing = Obj("AdSharing", menu).AddComponent<AdSharing>();
			Btn(sharing.gameObject, "btnShareFacebook", sharing.ShareFacebook);
			Btn(sharing.gameObject, "btnShareTwitter", sharing.ShareTwitter);
			return menu;
		}

		static GameObject NextLevelPanel()
		{
			GameObject panel = Engine.Prefab("NextPanel");
			panel.AddComponent<NextPanel>();
			Shop shop = Obj("Shop", panel, 0, 0, Tags.SHOP).AddComponent<Shop>();
			shop.txtTotal = Label(shop.gameObject, "txtTotal");
			shop.txtPaid = Label(shop.gameObject, "txtPaid");
			shop.txtRemain = Label(shop.gameObject, "txtRemain");
			foreach ((string name, ShopItem.ItemType type, int price) in new[] { ("btnBuyBombTimer", ShopItem.ItemType.BombTimer, 100), ("btnBuyPowerUp", ShopItem.ItemType.PowerUp, 300) }) {
				ShopItem item = Btn<ShopItem>(shop.gameObject, name);
				item.type = type;
				item.UnitPrice = price;
				item.txtQty = Label(item.gameObject, "txtQty");
				item.txtUnitPrice = Label(item.gameObject, "txtUnitPrice");
				item.audio_buy = Sound("audio_buy");
			}
			Btn<btnResume>(panel, "btnResume");
			return panel;
		}

		static GameObject ExitDialog()
		{
			GameObject dialog = Engine.Prefab("ExitDialog");
			ExitConfirmDialog exit = dialog.AddComponent<ExitConfirmDialog>();
			Btn(dialog, "btnFacebook", exit.ShareFacebook);
			Btn(dialog, "btnTwitter", exit.ShareTwitter);
			Btn(dialog, "btnQuit", exit.exit);
			return dialog;
		}

		/// <summary>A level prefab; each item lies at an angle and distance from StartPoint (0, 4).</summary>
		static GameObject Level(string name, GameObject explosion, params (string name, string tag, int score, int slow, float angle, float distance)[] items)
		{
			GameObject level = Engine.Prefab(name);
			level.tag = Tags.LEVEL_CONTROLLER;
			level.AddComponent<LevelController>();
			foreach (var i in items) {
				double a = i.angle * Math.PI / 180;
				GameObject go = Obj(i.name, level, (float)(Math.Sin(a) * i.distance), 4 - (float)(Math.Cos(a) * i.distance), i.tag);
				Item item = go.AddComponent<Item>();
				item.score = i.score;
				item.decreaseSpeed = i.slow;
				GameObject child = Obj(i.tag + "Child", go, 0, 0, i.tag + "Child");
				if (i.tag == Tags.BOX) {
					go.AddComponent<BoxController>();
					child.AddComponent<BoxCollider>();
				} else {
					child.AddComponent<SphereCollider>();
				}
				if (i.tag == Tags.GOLD) {
					go.AddComponent<GoldController>();
				} else if (i.tag == Tags.WORM) {
					WormMovement worm = go.AddComponent<WormMovement>();
					worm.speed = 0.5f;
					worm.distance = 1.5f;
				} else if (i.tag == Tags.BOMB) {
					BombComtroller bomb = go.AddComponent<BombComtroller>();
					bomb.pre_explosion = explosion;
					bomb.audio_explosion = Sound("audio_explosion");
				}
			}
			return level;
		}

		static GameObject Obj(string name, GameObject parent, float x = 0, float y = 0, string tag = "Untagged")
		{
			GameObject go = new GameObject(name) { tag = tag };
			if (parent != null) {
				go.transform.SetParent(parent.transform, false);
			}
			go.transform.localPosition = new Vector3(x, y, 0);
			return go;
		}

		static Text Label(GameObject parent, string name, string text = "")
		{
			Text label = Obj(name, parent).AddComponent<Text>();
			label.text = text;
			return label;
		}

		static T Btn<T>(GameObject parent, string name) where T : Component, new()
		{
			GameObject go = Obj(name, parent);
			go.AddComponent<Button>();
			return go.AddComponent<T>();
		}

		static void Btn(GameObject parent, string name, UnityAction call) => Obj(name, parent).AddComponent<Button>().onClick.AddPersistentListener(call);

		/// <summary>A blank sound with a name, for the art and sounds the project lacks.</summary>
		static AudioClip Sound(string name) => new AudioClip { name = name };
	}
}
