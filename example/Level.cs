/*
 * Builds a hunting level entirely in code and returns a Level whose fields point at the components
 * it made, so a caller can step frames and inspect them. Load creates the settings first and gives
 * them the animal and then the level. It then creates silent-sized sound and music holders, the
 * score and objective objects, and a camera that carries the bullet and zoom. After that come
 * three touch buttons, a crosshair, two weapons, three deer, two inactive wolves and a friend.
 * Components are wired to one another as they are made: the death counters to the objective, the
 * reload button to the bullet, the crosshair to the aim button, and the wolves to the deer and the
 * camera.
 */
using UnityEngine;

/// <summary>
/// Does the engine's part of loading a hunting level: it makes the objects that the level's scene
/// would hold, with the values its inspector would give them, and sets the level and the animal
/// through SettingsGame as the game's menu would. The sounds and textures are blank placeholders.
/// </summary>
public class Level
{
    /// <summary>
    /// Screen positions in pixels of the button centres; Button makes a 120 x 120 inset around
    /// each, so the shoot button covers x 1100–1220, y 100–220, and the reload button y 260–380,
    /// with no overlap. A touch at one of these points lands inside its button.
    /// </summary>
    public static readonly Vector2 ShootPoint = new Vector2(1160, 160);
    public static readonly Vector2 ReloadPoint = new Vector2(1160, 320);
    public static readonly Vector2 AimPoint = new Vector2(120, 160);

    public SettingsGame Settings;
    public SoundsGame Sounds;
    public MusicGame Music;
    public GameObjectiveCheck Objective;
    public ScoreManager Score;
    public deer_Death Killed;
    public GameObject Camera;
    public Bullet Bullet;
    public AimBtn Aim;
    public Crosshare Crosshair;
    public ChangedWeapon Weapons;
    public DeerMovement[] Deer;
    public WolfMovement[] Wolves;
    public FriendScript Friend;

    /// <summary>
    /// Each placeholder clip and texture is named after its slot, so printed clip or texture names
    /// show which slot was used.
    /// </summary>
    public static Level Load(int level, int animal)
    {
        Level l = new Level();
        l.Settings = new GameObject("__SettingsGame").AddComponent<SettingsGame>();
        l.Settings.SetSelectedAnimal(animal);
        l.Settings.SetGameLevel(level);

        GameObject sounds = new GameObject("__SoundsGame");
        sounds.AddComponent<AudioSource>();
        l.Sounds = sounds.AddComponent<SoundsGame>();
        l.Sounds.Fire = Clip("Fire", 0.3f);
        l.Sounds.Reload = Clip("Reload", 1f);
        l.Sounds.btnClick = Clip("Click", 0.1f);
        l.Sounds.typing = Clip("Typing", 0.2f);
        l.Sounds.win = Clip("Win", 2f);
        l.Sounds.lost = Clip("Lost", 2f);
        l.Sounds.letsFight = Clip("LetsFight", 1f);
        l.Sounds.hitV = new[] { Clip("Hit", 0.5f) };
        l.Sounds.throwV = new[] { Clip("Throw", 0.5f) };
        l.Sounds.successHit = new[] { Clip("SuccessHit", 0.5f) };
        l.Sounds.bossComing = new[] { Clip("BossComing", 1f) };

        GameObject music = new GameObject("__MusicGame");
        music.AddComponent<AudioSource>();
        l.Music = music.AddComponent<MusicGame>();
        l.Music.bgMainMusic = Clip("MainMusic", 120f);
        l.Music.bgGameStartAnim = Clip("GameStartAnim", 5f);
        l.Music.bgGamePlay = Clip("GamePlay", 120f);
        l.Music.bgGameOver = Clip("GameOver", 10f);

        l.Score = new GameObject("ScoreManager").AddComponent<ScoreManager>();
        l.Objective = new GameObject("Level").AddComponent<GameObjectiveCheck>();
        // The three objective textures are 1 x 1 blanks; only their names tell them apart.
        l.Objective.objTextures = new Texture[] { Blank("TreasureMap"), Blank("Key"), Blank("Treasure") };
        // One object holds both death counters, and both report to the same GameObjectiveCheck.
        GameObject killed = new GameObject("Killed");
        l.Killed = killed.AddComponent<deer_Death>();
        l.Killed.objectiveCheck = l.Objective;
        wolf_Death killedWolves = killed.AddComponent<wolf_Death>();
        killedWolves.objectiveCheck = l.Objective;

        l.Camera = new GameObject("Main Camera");
        // The tag lets Camera.main find this camera, which Program.ShootAt relies on to aim.
        l.Camera.tag = "MainCamera";
        l.Camera.transform.position = new Vector3(0, 1.5f, 0);
        l.Camera.AddComponent<Camera>();
        l.Bullet = l.Camera.AddComponent<Bullet>();
        // Both hit effects are inactive objects made by Prefab.
        l.Bullet.bulletTex1 = Prefab("BulletHole");
        l.Bullet.bulletTex2 = Prefab("BloodSplash");
        l.Bullet.crosshair = Blank("crosshair");
        l.Camera.AddComponent<ZoomCamera>();

        ShootBtn shoot = Button("ShootBtn", ShootPoint).AddComponent<ShootBtn>();
        shoot.shootTex = Blank("shoot");
        shoot.shootSelectorTex = Blank("shootPressed");
        ReloadBtn reload = Button("ReloadBtn", ReloadPoint).AddComponent<ReloadBtn>();
        reload.reloadTex = Blank("reload");
        reload.reloadSelectorTex = Blank("reloadPressed");
        reload.bullet = l.Bullet;
        l.Aim = Button("AimBtn", AimPoint).AddComponent<AimBtn>();

        // Both crosshair children sit at the camera's own position; the zoom texture lives on a
        // separate child from the normal one.
        GameObject crosshair = Child("Crosshair", l.Camera, Vector3.zero);
        GameObject zoomed = Child("CrosshairZoom", l.Camera, Vector3.zero);
        l.Crosshair = crosshair.AddComponent<Crosshare>();
        l.Crosshair.crosshairTex = crosshair.AddComponent<GUITexture>();
        l.Crosshair.crosShareZoom = zoomed.AddComponent<GUITexture>();
        l.Crosshair.aim = l.Aim;

        // The camera is still unrotated here, so the world offset (0.3, -0.3, 0.5) puts the
        // weapons at (0.3, 1.2, 0.5).
        GameObject weapons = Child("Weapons", l.Camera, new Vector3(0.3f, -0.3f, 0.5f));
        l.Weapons = weapons.AddComponent<ChangedWeapon>();
        // Both weapons start at the same place under Weapons.
        l.Weapons.weapons = new[] { Child("Rifle", weapons, Vector3.zero), Child("Sniper", weapons, Vector3.zero) };

        Vector3[] deerAt = { new Vector3(0, 0, 20), new Vector3(8, 0, 25), new Vector3(-8, 0, 22) };
        l.Deer = new DeerMovement[deerAt.Length];
        // A single array of the deer transforms, later handed to every wolf as its prey.
        Transform[] prey = new Transform[deerAt.Length];
        for (int i = 0; i < deerAt.Length; i++)
        {
            GameObject deer = Animal("Deer" + (i + 1), "Deer", deerAt[i], "Deer_trigger", true, 3f);
            deer.AddComponent<Animation>();
            deer.AddComponent<AudioSource>();
            l.Deer[i] = deer.AddComponent<DeerMovement>();
            // Waypoints are relative to each deer's start; for example, the deer at (8, 0, 25)
            // gets (5, 0, 27) and (10, 0, 24).
            l.Deer[i].target = new[] { Waypoint(deerAt[i] + new Vector3(-3, 0, 2)), Waypoint(deerAt[i] + new Vector3(2, 0, -1)) };
            l.Deer[i].deerDeath = l.Killed;
            l.Deer[i].enemyNumber = 1;
            // The counter numbers the deer 1 to 3 in creation order.
            l.Deer[i].enemyCounter = i + 1;
            // Animal added the NavMeshAgent, so GetComponent finds it here.
            deer.GetComponent<NavMeshAgent>().speed = 1f;
            prey[i] = deer.transform;
        }

        // The lions wait inactive until the first shot brings them in.
        Vector3[] wolvesAt = { new Vector3(-30, 0, 40), new Vector3(30, 0, 40) };
        l.Wolves = new WolfMovement[wolvesAt.Length];
        GameObject[] lions = new GameObject[wolvesAt.Length];
        for (int i = 0; i < wolvesAt.Length; i++)
        {
            lions[i] = Animal("Wolf" + (i + 1), "Enemy", wolvesAt[i], "Wolf_trigger", false, 2f);
            lions[i].SetActive(false);
            l.Wolves[i] = lions[i].AddComponent<WolfMovement>();
            l.Wolves[i].target = new[] { Waypoint(wolvesAt[i] + new Vector3(0, 0, 5)), Waypoint(wolvesAt[i] + new Vector3(5, 0, 0)) };
            // All six prey arrays on each wolf refer to the same array instance, prey, so they
            // list the same three deer.
            l.Wolves[i].DeerArray = l.Wolves[i].RabbitArray = l.Wolves[i].BeerArray = prey;
            l.Wolves[i].StagArray = l.Wolves[i].BoarArray = l.Wolves[i].PigArray = prey;
            // The wolves are given the camera's transform as the player.
            l.Wolves[i].player = l.Camera.transform;
            l.Wolves[i].wolfDeath = killedWolves;
            l.Wolves[i].enemyNumber = 1;
            l.Wolves[i].enemyCounter = i + 1;
        }
        // GameManager gets the same GameObjects that are inactive here, and activates them in
        // LionSpawn.
        new GameObject("Game_Manager").AddComponent<GameManager>().lions = lions;

        GameObject friend = new GameObject("Friend");
        friend.transform.position = new Vector3(20, 0, -10);
        friend.AddComponent<NavMeshAgent>();
        friend.AddComponent<Animator>();
        l.Friend = friend.AddComponent<FriendScript>();
        l.Friend.friendNumber = 1;
        l.Friend.friendCounter = 1;
        l.Friend.target = l.Camera.transform;
        // The friend's destinations are the GameObjects of two waypoints, not their transforms;
        // its target is the camera.
        l.Friend.destinations = new[] { Waypoint(new Vector3(25, 0, -10)).gameObject, Waypoint(new Vector3(25, 0, -20)).gameObject };
        return l;
    }

    /// <summary>
    /// Makes a mono clip at 44100 Hz, not streamed, whose length in samples is seconds × 44100
    /// truncated; 0.3 seconds gives 13230 samples and 120 gives 5292000.
    /// </summary>
    public static AudioClip Clip(string name, float seconds)
    {
        return AudioClip.Create(name, (int)(seconds * 44100), 1, 44100, false);
    }

    /// <summary>
    /// Only the name is set, so the texture carries no image data beyond its one pixel.
    /// </summary>
    private static Texture2D Blank(string name)
    {
        Texture2D texture = new Texture2D(1, 1);
        texture.name = name;
        return texture;
    }

    // Prefabs are not in the scene: they wait inactive, and so do their copies.
    private static GameObject Prefab(string name)
    {
        GameObject prefab = new GameObject(name);
        prefab.SetActive(false);
        return prefab;
    }

    /// <summary>
    /// The inset is centred on centre; ShootPoint (1160, 160) gives Rect(1100, 100, 120, 120).
    /// </summary>
    private static GameObject Button(string name, Vector2 centre)
    {
        GameObject button = new GameObject(name);
        button.AddComponent<GUITexture>().pixelInset = new Rect(centre.x - 60, centre.y - 60, 120, 120);
        return button;
    }

    /// <summary>
    /// The world position is set after parenting, so the child sits at the parent's position plus
    /// offset in world space, whatever the parent's rotation.
    /// </summary>
    private static GameObject Child(string name, GameObject parent, Vector3 offset)
    {
        GameObject child = new GameObject(name);
        child.transform.parent = parent.transform;
        child.transform.position = parent.transform.position + offset;
        return child;
    }

    /// <summary>
    /// A bare object at the position; callers keep only its transform.
    /// </summary>
    private static Transform Waypoint(Vector3 position)
    {
        GameObject waypoint = new GameObject("Waypoint");
        waypoint.transform.position = position;
        return waypoint.transform;
    }

    // A body that bullets hit, and a child trigger that senses the others.
    private static GameObject Animal(string name, string tag, Vector3 position, string senseTag, bool isDeer, float senseRadius)
    {
        GameObject animal = new GameObject(name);
        animal.tag = tag;
        animal.transform.position = position;
        // The body box spans heights 0 to 1.5 above the animal's position, with its centre at
        // 0.75, which is the height Program aims at.
        BoxCollider body = animal.AddComponent<BoxCollider>();
        body.center = new Vector3(0, 0.75f, 0);
        body.size = new Vector3(1, 1.5f, 2);
        animal.AddComponent<NavMeshAgent>();
        animal.AddComponent<Animator>();
        // The sense child is centred at the body's mid-height, and its trigger sphere has a radius
        // of 3 for deer and 2 for wolves.
        GameObject sense = Child(name + " Sense", animal, new Vector3(0, 0.75f, 0));
        sense.tag = senseTag;
        SphereCollider range = sense.AddComponent<SphereCollider>();
        range.radius = senseRadius;
        range.isTrigger = true;
        sense.AddComponent<TriggerDetect>().isDeer = isDeer;
        return animal;
    }
}
