// The game's scenes, "splash", "menu", "stick" and "loader", built in code as the engine's scene
// files would hold them: objects with their names, tags, components and colliders, and the public
// fields the scripts read. Art and sounds are named blank placeholders.
using UnityEngine;
using UnityEngine.UI;

static class Scenes
{
    /// <summary>
    /// Appends the four scenes in this order for Engine.Index to find by name; a second call would
    /// add duplicates that Index never reaches.
    /// </summary>
    public static void Register()
    {
        Engine.Register("splash", () => Make("splash").AddComponent<splashScreen>());
        Engine.Register("menu", Menu);
        Engine.Register("stick", Game);
        Engine.Register("loader", () => Make("loader").AddComponent<SceneLoader>());
    }

    static GameObject Make(string name, float x = 0, float y = 0, GameObject parent = null)
    {
        GameObject made = new GameObject(name);
        if (parent != null)
            made.transform.SetParent(parent.transform);
        // Set after parenting, and Transform.position subtracts the parent's position, so x and y
        // are world coordinates either way.
        made.transform.position = new Vector3(x, y, 0);
        return made;
    }

    static GameObject Animated(string name, bool shown = true)
    {
        GameObject made = Make(name);
        made.AddComponent<Animator>();
        // Hiding it here prints nothing, since SetActive is quiet while Engine.building is set
        // during the scene's build.
        made.SetActive(shown);
        return made;
    }

    static Text Label(string name) => Animated(name).AddComponent<Text>();

    static GameObject Box(GameObject owner, float width, float height)
    {
        owner.AddComponent<BoxCollider2D>().size = new Vector2(width, height);
        return owner;
    }

    static void Menu()
    {
        Make("Main Camera").AddComponent<Camera>().gameObject.tag = "MainCamera";
        reload menu = Make("menu").AddComponent<reload>();
        menu.bling = Animated("bling", false);
        menu.intro = Animated("intro", false);
        GameObject sound = Animated("sound");
        sound.AddComponent<Button>();
        sound.AddComponent<SoundMenu>().bar = Make("bar");
    }

    static void Game()
    {
        GameObject player = Make("player", 0, -8.69f);
        player.AddComponent<player>();
        player.AddComponent<Rigidbody2D>();
        player.AddComponent<CircleCollider2D>().radius = 1;
        player.AddComponent<AudioSource>();
        playern death = player.AddComponent<playern>();
        death.animatedText = Label("over");
        death.highScoreText = Label("high score");
        death.deathSound = new AudioClip("death");
        GameObject ani = Animated("ani");
        // ani was made at the origin, and SetParent keeps that as its local position, so it sits
        // on the player at (0, -8.69) and moves with it.
        ani.transform.SetParent(player.transform);

        // The camera's trigger holds everything on screen, the spawn points 70 to each side included.
        GameObject camera = Box(Make("Main Camera", -0.03f, -1.6f), 200, 60);
        camera.tag = "MainCamera";
        camera.AddComponent<Camera>();
        camera.AddComponent<AudioSource>();
        stick game = camera.AddComponent<stick>();
        camera.AddComponent<GoogleMobileAdsDemoScript>();
        game.ani = ani;
        game.pa = player;
        game.white = Animated("white");
        game.wave = Label("wave").gameObject;
        game.cloud = Animated("cloud");
        game.cloud.AddComponent<IdleBehaviour>();
        game.menuu = Animated("game over", false);
        game.ui = Label("score");
        game.ut = Label("out");
        game.play = new AudioClip("hit");
        game.play1 = new AudioClip("start");
        game.background = new AudioClip("music");

        GameObject enemy = Box(Make("enemy"), 2, 4);
        enemy.tag = "Enemy";
        enemy.AddComponent<Enemy>();
        enemy.AddComponent<Rigidbody2D>();
        GameObject body = Animated("body");
        body.AddComponent<SpriteRenderer>();
        body.transform.SetParent(enemy.transform);
        // Template takes the enemy and its body child out of the world, so the original neither
        // updates nor collides; only Instantiate's copies play.
        game.enemies = Engine.Template(enemy);
        game.shocks = Engine.Template(Make("shock"));
        game.shockss = Engine.Template(Make("hit"));

        PauseMenu pause = Make("pause").AddComponent<PauseMenu>();
        pause.firstButton = Animated("resume");
        pause.firstButton.AddComponent<Button>();
        pause.secondButton = Animated("home");
        pause.secondButton.AddComponent<Button>();

        // Four ground tiles; the edge detectors, beyond them on both sides, move a tile to the
        // other end as the camera comes near.
        Box(Make("detect", 71.97f, -1.6f, camera), 1, 30).AddComponent<detect>();
        // With the camera at (-0.03, -1.6), the detectors sit at local (72, 0) and (-72, 0) and
        // travel with it.
        Box(Make("detect2", -72.03f, -1.6f, camera), 1, 30).AddComponent<detect2>();
        // Tile centres fall at -41.358, -13.786, 13.786 and 41.358, each 27.572 wide, so the four
        // abut and span -55.144 to 55.144.
        for (int tile = 0; tile < 4; tile++)
            Box(Make("ground", 27.572f * (tile - 1.5f), -11.5f), 27.572f, 2).tag = "pull";
    }
}
