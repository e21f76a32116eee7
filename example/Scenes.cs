// The game's scenes, built in code because engine scenes are not written here, with the names, tags and
// Inspector values the scripts expect. Art and sounds are blank placeholders named for their use.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// Eight rank thresholds, passed unchanged to every stage's resultChecker; the title's
    /// All_result gets each one tripled, so 60 becomes 180 and 15 becomes 45, next to its
    /// full_stage of 3.
    /// </summary>
    static readonly float[] grades = { 60, 50, 40, 35, 30, 25, 20, 15 };
    static bool registered;

    // Build order: logo, title, Stage_1, Stage_2, Stage_3.
    public static void Register()
    {
        // AddScene appends without checking names, so a second call would list all five scenes
        // again; each scene's index is its place in this order, which LoadLevel(int) and
        // loadedLevel go by.
        if (registered) return;
        registered = true;
        Engine.AddScene("logo", Logo);
        Engine.AddScene("title", Title);
        // The arguments are the block count, BlockCheck.random, resultChecker.last and the camera
        // choice: only Stage_2 sets random and uses FollowingCameraScript, and only Stage_3 sets
        // last.
        Engine.AddScene("Stage_1", () => Stage(3, false, false, false));
        Engine.AddScene("Stage_2", () => Stage(4, true, false, true));
        Engine.AddScene("Stage_3", () => Stage(2, false, true, false));
    }

    static GameObject Make(string name, float x = 0, float y = 0, GameObject parent = null, string tag = "Untagged")
    {
        var go = new GameObject(name) { tag = tag };
        go.transform.parent = parent ? parent.transform : null;
        // The position is set after the parent, so x and y are offsets from parent when one is
        // given and world coordinates otherwise.
        go.transform.localPosition = new Vector3(x, y, 0);
        return go;
    }

    static Text Label(string name, GameObject parent, float y, string text = "")
    {
        Text label = Make(name, 0, y, parent).AddComponent<Text>();
        label.text = text;
        return label;
    }

    /// <summary>
    /// A name is all these assets carry: show prints a sprite's name, and AudioSource prints a
    /// clip's name when it plays one.
    /// </summary>
    static T Named<T>(string name) where T : Object, new() => new T { name = name };

    static SpriteRenderer Look(GameObject go, string sprite)
    {
        SpriteRenderer look = go.AddComponent<SpriteRenderer>();
        look.sprite = Named<Sprite>(sprite);
        return look;
    }

    /// <summary>
    /// Each call adds another AudioSource, so an object given two clips, like select, ends up with
    /// two sources.
    /// </summary>
    static void Speaker(GameObject go, string clip) => go.AddComponent<AudioSource>().clip = Named<AudioClip>(clip);

    static Rigidbody2D Body(GameObject go, float gravityScale)
    {
        Rigidbody2D body = go.AddComponent<Rigidbody2D>();
        body.gravityScale = gravityScale;
        return body;
    }

    static void Logo()
    {
        GameObject logo = Make("logo");
        Look(logo, "logo");
        logo.AddComponent<Surf_rogo>();
    }

    static void Title()
    {
        Make("FPS").AddComponent<FPS>();

        GameObject message = Make("message", 0, -4);
        UI_mes ticker = message.AddComponent<UI_mes>();
        ticker.message = message.AddComponent<Text>();
        ticker.mes = "message";
        ticker.mes_spd = 0.1f;

        GameObject window = Make("window");
        GameObject select = Make("select", -4, 0, window);
        UI_select chooser = select.AddComponent<UI_select>();
        chooser.full_stage = 3;
        chooser.rimit = 0.2f;
        chooser.text = Label("stage", select, 1);
        chooser.text_record = Label("record", select, 0);
        Speaker(select, "decide");
        Speaker(select, "move");
        // Starts inactive, as records does below: Engine gives Awake and Start only to objects
        // active in the hierarchy, so their scripts wait until they are switched on.
        select.SetActive(false);

        GameObject records = Make("records", 4, 0, window);
        All_result all = records.AddComponent<All_result>();
        all.full_stage = 3;
        all.result_row = 3;
        all.result_text = new[] { Label("stage_records", records, 1) };
        all.rank_text = Label("total_rank", records, -1);
        all.rank_score_text = Label("total_score", records, -2);
        all.rankScore = grades.Select(g => g * 3).ToArray();
        // A prefab stays out of the scene's object list, so the balloon's body and scripts set up
        // here are never stepped or called on it directly.
        all.obj = Engine.Prefab("balloon");
        Look(all.obj, "balloon");
        Body(all.obj, 0);
        all.obj.AddComponent<ConstantForce2D>();
        random_move drift = all.obj.AddComponent<random_move>();
        drift.spd_min = 0.5f;
        drift.spd_max = 1.5f;
        drift.time_rimit = 1;
        drift.y_min = 0.2f;
        drift.y_max = 0.5f;
        all.obj.AddComponent<random_color>();
        records.SetActive(false);

        GameObject push = Make("push_space", 0, -2);
        push.AddComponent<Text>().text = "PUSH SPACE";
        // push_space is given window, the parent of the select and records objects that start
        // inactive.
        push.AddComponent<push_space>().open_obj = window;
        Speaker(push, "open");

        // Both spawners share these two prefabs, which differ in blink_and_destroy.break_time: 1
        // for spark, 2 for spark_long.
        GameObject[] sparks = { Spark("spark", 1), Spark("spark_long", 2) };
        spawn waves = Make("spawn", 0, 3).AddComponent<spawn>();
        waves.obj = sparks;
        waves.rimit1 = 2;
        waves.rimit2 = 0.2f;
        spawn turns = Make("spawn_in_turn", 4, 3).AddComponent<spawn>();
        turns.one = true;
        turns.obj = sparks;

        GameObject star = Make("star", -4, 3);
        Look(star, "star");
        star.AddComponent<Spin>().spd = 3;
    }

    static GameObject Spark(string name, float lifetime)
    {
        GameObject spark = Engine.Prefab(name);
        Look(spark, name);
        Body(spark, 1);
        spark.AddComponent<blink_and_destroy>().break_time = lifetime;
        spark.AddComponent<random_color>();
        return spark;
    }

    static void Stage(int blocks, bool anyOrder, bool last, bool followingCamera)
    {
        // Named body, the name a Host contact such as body+kill must use, and tagged Player like
        // both hands.
        GameObject player = Make("body", -6, -2, null, "Player");
        Body(player, 0);
        player.AddComponent<body>().spd = 20;
        player.AddComponent<reborn>();
        Speaker(player, "reborn");
        // Each hand's key is a button name a Host frame step can hold, z or x; the hands sit 0.5
        // to either side of the body's centre and 0.5 above it.
        Hand("hand_left", "z", player, -0.5f);
        Hand("hand_right", "x", player, 0.5f);
        GameObject sole = Make("foot", 0, -0.6f, player);
        Body(sole, 0);
        sole.AddComponent<foot>().jump = 5;

        GameObject eye = Make("Main Camera");
        // A z of -10 puts the camera in front of the scene, where z is 0 for everything Make
        // builds.
        eye.transform.localPosition = new Vector3(0, 0, -10);
        eye.AddComponent<Camera>();
        if (followingCamera) eye.AddComponent<FollowingCameraScript>().target = player.transform;
        else eye.AddComponent<FollowPCamera>().target = player.transform;

        GameObject ready = Make("READY");
        READY countdown = ready.AddComponent<READY>();
        ready.AddComponent<AudioSource>();
        countdown.go = Label("go", ready, 0, "READY");
        countdown.sound01 = Named<AudioClip>("go");
        countdown.rimit = 3;
        countdown.rimit_des = 1;

        GameObject stage = Make("stage");
        BlockCheck check = stage.AddComponent<BlockCheck>();
        check.random = anyOrder;
        check.player = player;
        check.before = Named<Sprite>("block_next");
        check.after = Named<Sprite>("block_caught");
        check.sound01 = Named<AudioClip>("pause");
        check.stageText = Label("stage_number", null, 4.5f);
        check.blockText = Label("blocks", null, 4);
        check.messageText = Label("message", null, 3.5f);
        check.scoreText = Label("time", null, 3);
        check.highscoText = Label("best", null, 2.5f);
        // Block numbers run from 1 and each block stands at x = 2n - 3, so Stage_1's three blocks
        // are at -1, 1 and 3, Stage_2 adds one at 5 and Stage_3 has only -1 and 1.
        check.block = Enumerable.Range(1, blocks).Select(Block).ToArray();
        Speaker(stage, "catch");

        resultChecker results = stage.AddComponent<resultChecker>();
        results.rankScore = grades;
        results.last = last;
        results.sound01 = Named<AudioClip>("select");
        results.sound02 = Named<AudioClip>("fanfare");
        GameObject board = Make("result", 0, 0, stage);
        results.result = Label("headline", board, 2);
        results.newRecord = Label("newRecord", board, 1.5f);
        results.timeScore = Label("timeScore", board, 1);
        results.rank = Label("rank", board, 0.5f);
        results.rankS = Label("rankS", board, 0);
        results.nextArea = Label("nextArea", board, -0.5f);
        results.toZ = Label("toZ", board, -1);
        results.toS = Label("toS", board, -1.5f);
        // The result board starts hidden; its eight labels step down 0.5 at a time from y 2 to
        // -1.5.
        board.SetActive(false);

        Map map = stage.AddComponent<Map>();
        map.map = Make("map", 6, 3);
        map.point = Make("point", 0, 0, map.map);
        map.point.AddComponent<Image>();
        GameObject marker = Engine.Prefab("marker");
        marker.AddComponent<Image>().color = Color.red;
        map.pointBlock = new List<Image> { marker.GetComponent<Image>() };

        // With no collision in the engine, ground and kill are touched only when a Host frame step
        // names them in a contact, such as body+ground.
        Make("ground", 0, -4, null, "Ground");
        Make("kill", 0, -8, null, "kill");
        GameObject bar = Engine.Prefab("bar");
        bar.tag = "obj";
        Look(bar, "bar");
        // Body returns the bar's own Rigidbody2D, so the joint's connectedBody is on the same
        // object; each block is set up the same way.
        bar.AddComponent<DistanceJoint2D>().connectedBody = Body(bar, 0);
        bar.AddComponent<move>().x = 0.02f;
        Make("spawn_one", -8, 3).AddComponent<spawn_one>().obj = bar;
    }

    static void Hand(string name, string key, GameObject player, float x)
    {
        GameObject arm = Make(name, x, 0.5f, player, "Player");
        Body(arm, 0);
        arm.AddComponent<hand>().key = key;
        Speaker(arm, "grab");
    }

    static GameObject Block(int number)
    {
        GameObject block = Make("block_" + number, number * 2 - 3, 1, null, "obj");
        // Look returns the SpriteRenderer, so every block is tinted red.
        Look(block, "block").color = Color.red;
        block.AddComponent<DistanceJoint2D>().connectedBody = Body(block, 0);
        block.AddComponent<ChangeGravity>().connectedOn = 0.5f;
        return block;
    }
}
