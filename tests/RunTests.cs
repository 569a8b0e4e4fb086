/*
 * Each test starts the "Test" level and drives it with timed commands from the Play base class,
 * then checks the player, the HUD, the item bars and the spawned objects. Most checks need at
 * least one "wait 0.02" frame first, because objects are placed and triggers fire inside frames.
 * Static counters are assigned directly to reach rare cases, such as a twentieth pickup, without
 * playing them out.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class RunTests : Play
{
    private readonly GameObject player;

    /// <summary>
    /// The Play base constructor runs first and restores the statics and the random seed, so the
    /// level starts from a known state.
    /// </summary>
    public RunTests()
    {
        Program.Start("Test");
        player = GameObject.Find("Player");
    }

    // Moves an object of the scene onto the player, where the next frame's triggers find it.
    private GameObject OntoPlayer(string name)
    {
        GameObject o = GameObject.Find(name);
        o.transform.position = player.transform.position;
        return o;
    }

    [Fact]
    public void RunnerMovesAndHudShowsDistanceTimeAndScore()
    {
        // After one 0.02 s frame the score is 3. After ten frames z is 3.0, so the score is
        // (int)(3.0 * 10) = 30 and the HUD shows 0.2 s gone from the time left.
        Do("wait 0.02");
        Assert.Equal(3, Hud.score);
        Do("wait 0.18");
        Assert.Equal(3.0f, player.transform.position.z, 3);
        Assert.Equal((int)(player.transform.position.z * 10), Hud.score);
        Assert.Equal("DISTANCE: 00003.0 m\nTIME LEFT: 0059.8 s", GameObject.Find("HUD").GetComponent<GUIText>().text);
        Observer dead = Observer.Of("PersonajeHaMuerto");
        // Setting timeLeft to the time already elapsed is expected to post the death notification
        // on the next frame.
        Hud.timeLeft = Time.timeSinceLevelLoad;
        Do("wait 0.02");
        Assert.Equal("PersonajeHaMuerto", dead.heard.name);
    }

    [Fact]
    public void MouseRightOfCentreSteersAndOtherAnglesDoNot()
    {
        // A mouse x of 700 gives a yaw of 30 degrees, and a later x of 100 leaves that yaw as it
        // is. The two frames together move the player 0.3 along x.
        Do("mouse 700 300", "wait 0.02");
        Assert.Equal(30.0f, player.transform.localRotation.eulerAngles.y, 3);
        Do("mouse 100 300", "wait 0.02");
        Assert.Equal(30.0f, player.transform.localRotation.eulerAngles.y, 3);
        Assert.Equal(0.3f, player.transform.position.x, 3);
    }

    [Fact]
    public void JumpsOnlyFromTheGround()
    {
        // The first 0.04 s lets the player settle on the ground, so the click can set the jump
        // velocity of 9.
        Do("wait 0.04", "click 100 300");
        Assert.Equal(9.0f, player.rigidbody.velocity.y);
        Assert.True(player.GetComponent<Animator>().GetBool("animSaltar"));
        // At height 50 with no velocity the player is airborne, so the next click must change
        // neither the velocity nor the jump flag.
        player.transform.position = new Vector3(0, 50, 0);
        player.rigidbody.velocity = new Vector3(0, 0, 0);
        Do("wait 0.02", "click 100 300");
        Assert.Equal(0.0f, player.rigidbody.velocity.y);
        Assert.False(player.GetComponent<Animator>().GetBool("animSaltar"));
    }

    [Fact]
    public void WallStopsTheRunnerForTwoSeconds()
    {
        // The wall is placed 1.5 ahead, close enough to be hit within 0.1 s.
        GameObject.Find("Wall").transform.position = new Vector3(0, 1, 1.5f);
        Animator anim = player.GetComponent<Animator>();
        Do("wait 0.1");
        Assert.Equal(0.0f, PlayerController.speed);
        // At 2.0 s the runner is still stopped, and by 2.2 s the speed is back to 0.3.
        Do("wait 1.9");
        Assert.Equal(0.0f, PlayerController.speed);
        Assert.True(anim.GetBool("animRalentizar") && !anim.GetBool("animCorrer"));
        Do("wait 0.2");
        Assert.Equal(0.3f, PlayerController.speed);
        Assert.True(anim.GetBool("animCorrer") && !anim.GetBool("animRalentizar"));
    }

    [Fact]
    public void StageLaysTenBlocksEndToEndAndRecyclesTheOldest()
    {
        Do("wait 0.02");
        GameObject[] blocks = Engine.objects.Where(o => o.name.StartsWith("BLOCK_")).ToArray();
        Assert.Equal(10, blocks.Length);
        float start = 0.0f;
        foreach (GameObject block in blocks)
        {
            // Each name is its start z padded to six digits. Blocks starting below z 15 are 10
            // long, and each block starts where the previous one ends.
            Assert.Equal("BLOCK_" + start.ToString("000000"), block.name);
            Assert.Equal(start, block.transform.position.z);
            Assert.True(start >= 15.0f || block.transform.localScale.z == 10.0f);
            start += block.transform.localScale.z;
        }
        player.transform.position = new Vector3(0, 1, 5000);
        Do("wait 0.02");
        // Unity's bool conversion is false for a destroyed object, so this checks that the oldest
        // block was removed once the player passed it.
        Assert.False(blocks[0]);
        Do("wait 0.18");
        blocks = Engine.objects.Where(o => o.name.StartsWith("BLOCK_")).ToArray();
        Assert.Equal(10, blocks.Length);
        Assert.Equal(28.0f, blocks[9].transform.localScale.z);
    }

    [Fact]
    public void SceneryPlacesFiftyObjectsInItsArea()
    {
        Do("wait 0.02");
        GameObject[] things = Engine.objects.Where(o => o.tag == "cosas").ToArray();
        Assert.Equal(50, things.Length);
        // All fifty scenery objects lie within x -75..74 and z 0..499.
        Assert.All(things, o => Assert.InRange(o.transform.position.x, -75, 74));
        Assert.All(things, o => Assert.InRange(o.transform.position.z, 0, 499));
    }

    [Fact]
    public void FoodPickupsFillTheBarAndTheTwentiethRestarts()
    {
        Do("wait 0.02");
        GameObject food = OntoPlayer("Food");
        Do("wait 0.02");
        Assert.False(food);
        Assert.Equal(190.0f, BarrasItems.bocata);
        Assert.Equal(1, ItemBocataController.numToques);
        // Setting the count to 19 makes the next pickup the twentieth, which loads the Menu level.
        ItemBocataController.numToques = 19;
        OntoPlayer("Food");
        Do("wait 0.06");
        Assert.Equal("Menu", Level);
    }

    [Fact]
    public void TurboPickupsRightClickBoostClampAndCount()
    {
        Do("wait 0.02");
        OntoPlayer("Turbo");
        Do("wait 0.02");
        Assert.Equal(175.0f, BarrasItems.turbo);
        Assert.Equal(1, ItemTurboController.numToques);
        // A right click with one pickup counted fills the bar to 200, resets the count, pushes the
        // player to z velocity 10 and plays the turbo sound. A second click leaves the bar at 200.
        Do("rclick");
        Assert.Equal(200.0f, BarrasItems.turbo);
        Assert.Equal(0, ItemTurboController.numToques);
        Assert.Equal(10.0f, player.rigidbody.velocity.z);
        Assert.Contains("turbo", Engine.played);
        Do("rclick");
        Assert.Equal(200.0f, BarrasItems.turbo);
        // A bar of -30 is clamped to 0 on the next frame, and the count drops from 9 to 8.
        BarrasItems.turbo = -30.0f;
        ItemTurboController.numToques = 9;
        Do("wait 0.02");
        Assert.Equal(0.0f, BarrasItems.turbo);
        Assert.Equal(8, ItemTurboController.numToques);
        Assert.True(ItemTurboController.toqueFet);
    }

    [Fact]
    public void EnemyReversesOnSceneryAndGroundAndFeedsTheBar()
    {
        Do("wait 0.02");
        GameObject enemy = GameObject.Find("Enemy");
        // At height 100 the enemy touches nothing, so its first step gives the free direction.
        enemy.transform.position = new Vector3(0, 100, 0);
        float step = Step(enemy);
        Assert.NotEqual(0.0f, step);
        Engine.objects.First(o => o.tag == "cosas").transform.position = enemy.transform.position;
        // One frame lets the contact register, and the step after it must be the reverse of the
        // free step. The ground contact at height 200 reverses it back again.
        Step(enemy);
        Assert.Equal(-step, Step(enemy), 3);
        enemy.transform.position = new Vector3(0, 200, 0);
        Step(enemy);
        Engine.objects.First(o => o.tag == "suelo").transform.position = enemy.transform.position;
        Step(enemy);
        Assert.Equal(step, Step(enemy), 3);
        OntoPlayer("Enemy");
        Do("wait 0.02");
        Assert.Equal(225.0f, BarrasItems.bocata);
    }

    /// <summary>
    /// Returns how far the object moved along x during one 0.02 s frame.
    /// </summary>
    private static float Step(GameObject o)
    {
        float x = o.transform.position.x;
        Do("wait 0.02");
        return o.transform.position.x - x;
    }

    [Fact]
    public void BossSpawnsOnceChasesAndCatchesThePlayer()
    {
        Do("wait 0.02");
        // Reaching z 150 spawns the boss at (-50, 10, 0) on the next frame.
        player.transform.position = new Vector3(0, 1, 150);
        Do("wait 0.02");
        GameObject boss = GameObject.Find("Boss 0");
        Assert.Equal("(-50.00, 10.00, 0.00)", boss.transform.position.ToString());
        float distance = Vector3.Distance(boss.transform.position, player.transform.position);
        Do("wait 1");
        Assert.Single(Engine.objects, o => o.tag == "Boss");
        Assert.True(Vector3.Distance(boss.transform.position, player.transform.position) < distance - 9);

        Observer dead = Observer.Of("PersonajeHaMuerto");
        // Keeping the player across the level load lets the test check it after the GameOver scene
        // is loaded.
        Object.DontDestroyOnLoad(player);
        boss.transform.position = player.transform.position;
        Do("wait 0.02");
        Assert.Equal("PersonajeHaMuerto", dead.heard.name);
        Assert.True(player.GetComponent<Animator>().GetBool("animGolpeEspalda"));
        Assert.True(player && !GameObject.Find("Player"));
        Assert.Equal("GameOver", Level);
    }

    [Fact]
    public void BossBacksOffPast650AndGoesTenSecondsLater()
    {
        player.transform.position = new Vector3(0, 1, 150);
        Do("wait 0.04");
        GameObject boss = GameObject.Find("Boss 0");
        // At z 800 the boss is past 650, where it moves only 5 units in a second. It still exists
        // at 9.9 s and is gone by 10.1 s.
        boss.transform.position = new Vector3(-50, 10, 800);
        Vector3 before = boss.transform.position;
        Do("wait 1");
        Assert.Equal(5.0f, Vector3.Distance(before, boss.transform.position), 2);
        Do("wait 8.9");
        Assert.True(boss);
        Do("wait 0.2");
        Assert.False(boss);
    }

    [Fact]
    public void CamerasFollowByHeightBandsShakeOnPAndOrbit()
    {
        Do("wait 0.02");
        Vector3 orbit = GameObject.Find("Camera 2").transform.position - player.transform.position;
        Assert.Equal("(19.42, 17.00, -10.33)", orbit.ToString());
        Transform camera = GameObject.Find("Main Camera").transform;
        // Each player height maps to a camera height. Five seconds gives the camera time to settle
        // there.
        foreach ((float y, float height) in new[] { (20.0f, 15.0f), (5.0f, 10.0f), (-10.0f, 0.0f) })
        {
            player.transform.position = new Vector3(0, y, 0);
            Do("wait 5");
            Assert.Equal(height, camera.position.y, 2);
        }
        Do("key P 0.02");
        Assert.True(Mathf.Abs(camera.position.x) > 0.001f);
        Do("wait 0.5");
        float x = camera.position.x;
        Do("wait 0.02");
        // After the shake the camera x eases toward 0 by a factor of 2 * deltaTime each frame.
        // With 0.02 s frames that factor is 0.04, so x shrinks by 4% per frame.
        Assert.Equal(Mathf.Lerp(x, 0.0f, 2.0f * Time.deltaTime), camera.position.x, 5);
    }

    [Fact]
    public void ReachingTheGoalWins()
    {
        Do("wait 0.02");
        OntoPlayer("Goal");
        Do("wait 0.02");
        Assert.Equal("YouWin", Level);
    }
}
