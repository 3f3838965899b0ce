/*
 * Drives the bike with held keys, tilt and fire, and checks speed, position, camera and what
 * traffic, bullets and enemies do. Cars are placed by hand with PlaceCar to force a hit, a wreck
 * or a far-ahead wait, and Chase steers toward the enemy so it can be shot down.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class RaceTests : Game
{
    /// <summary>
    /// Traffic x positions; each car in a wave is expected to take a different one of these.
    /// </summary>
    static readonly float[] Lanes = { 10.4f, 7.54f, 4.3f, 1.2f };

    [Fact]
    public void AcceleratorBrakeAndTiltDriveTheBikeWithinTheRoad()
    {
        Race();
        Camera camera = Find("Main Camera").GetComponent<Camera>();
        // Field of view 48 at rest widens to 60 to 61 after a second of throttle, when speed is
        // 130 to 133.1.
        Assert.Equal(48, camera.fieldOfView, 0);
        Do("hold Accelerator", "wait 1");
        Assert.InRange(PlayerMovement.speed, 130, 133.1f);
        Assert.InRange(camera.fieldOfView, 60, 61);
        // Without throttle the speed settles at 50 after six seconds, and a second of braking
        // drops it to 30 with the brake light on.
        Do("release Accelerator", "wait 6");
        Assert.Equal(50, PlayerMovement.speed);
        Do("hold Brake", "wait 1");
        Assert.Equal(30, PlayerMovement.speed);
        Assert.True(Find("BreakLight").activeSelf);
        // A second of full tilt moves the bike to about x 12, leaning the model one way and
        // rolling the camera the other; at tilt 0.05 the camera rotation's z component equals
        // 0.05.
        Do("tilt 1", "wait 1");
        Assert.InRange(Bike.transform.position.x, 11.8f, 12.3f);
        Assert.True(Find("BikeModel").transform.rotation.z < -0.1f);
        Assert.True(camera.transform.rotation.z > 0.1f);
        Do("tilt 0.05");
        Assert.Equal(0.05f, camera.transform.rotation.z, 3);
        // LeftArrow moves about 4 units in a second, from about 12 to about 8, with the camera
        // level, on the bike's x and 4 behind in z.
        Do("tilt 0", "hold LeftArrow", "wait 1");
        Assert.InRange(Bike.transform.position.x, 7.7f, 8.2f);
        Assert.Equal(0, camera.transform.rotation.z);
        Assert.Equal(Bike.transform.position.x, camera.transform.position.x, 2);
        Assert.Equal(Bike.transform.position.z - 4, camera.transform.position.z, 1);
    }

    [Fact]
    public void FireShootsBulletsAndShellsWhileHeld()
    {
        Race();
        // Half a second of Fire gives 4 to 6 bullets, plus shells and the firing animation.
        Do("hold Fire", "wait 0.5");
        Assert.InRange(Active("Bullet").Length, 4, 6);
        Assert.Contains(Engine.Objects, o => o.activeInHierarchy && o.name == "Shell");
        Assert.Equal("FiringAnim", Find("Gun").GetComponent<Animation>().clip.name);
        Assert.True(Find("Gun").GetComponent<Animation>().isPlaying);
        // After release, 2.5 s clears every bullet and shell and switches to the off animation.
        Do("release Fire", "wait 2.5");
        Assert.Empty(Active("Bullet"));
        Assert.DoesNotContain(Engine.Objects, o => o.activeInHierarchy && o.name == "Shell");
        Assert.Equal("FiringOffAnim", Find("Gun").GetComponent<Animation>().clip.name);
        Do("hold F", "wait 0.3");
        Assert.NotEmpty(Active("Bullet"));
        // Releasing F while paused stops the fire after Resume: bullets are gone within 1.2 s
        // while a shell remains; holding F while paused starts fire on Resume.
        Do("press P", "release F", "press R", "wait 1.2");
        Assert.Empty(Active("Bullet"));
        Assert.Contains(Engine.Objects, o => o.activeInHierarchy && o.name == "Shell");
        Do("press P", "hold F", "press R", "wait 0.3");
        Assert.NotEmpty(Active("Bullet"));
    }

    [Fact]
    public void TrafficComesInWavesInLanesAndOvertakingScores()
    {
        Race();
        // The first wave appears between 0.8 and 1.0 s: 2 or 3 cars in distinct lanes, 200 to 240
        // ahead.
        Do("wait 0.8");
        Assert.Empty(Active("Traffic"));
        Do("wait 0.2");
        GameObject[] wave = Active("Traffic");
        Assert.InRange(wave.Length, 2, 3);
        Assert.All(wave, car => Assert.Contains(car.transform.position.x, Lanes));
        Assert.Equal(wave.Length, wave.Select(car => car.transform.position.x).Distinct().Count());
        Assert.All(wave, car => Assert.InRange(car.transform.position.z - Bike.transform.position.z, 200, 240));
        Do("hold Accelerator", "wait 6");
        // Each overtaken car scores 100, so the score is a multiple of 100 and at least 100 per
        // wave car; wave cars end up turned off or still ahead.
        Assert.True(GameManager.Score >= 100 * wave.Length);
        Assert.Equal(0, GameManager.Score % 100);
        Assert.All(wave, car => Assert.True(!car.activeSelf || car.transform.position.z > Bike.transform.position.z));
        Assert.NotEmpty(Active("Traffic").Except(wave));
        Assert.False(ScoreManager.GameOver);
    }

    [Fact]
    public void ACarIsWreckedByMoreThanTwelveHitsAndWaitsWhenFarAhead()
    {
        Race();
        Do("wait 1");
        // A car 10 ahead in the bike's lane survives 12 shots; the 13th sets it on fire and makes
        // its collider solid.
        GameObject car = PlaceCar(Bike.transform.position.x, 10);
        for (int i = 0; i < 12; i++)
            Do("press F");
        Do("wait 0.1");
        Assert.False(car.GetComponent<VehicleMovement>().Fire.activeSelf);
        Do("press F", "wait 0.1");
        Assert.True(car.GetComponent<VehicleMovement>().Fire.activeSelf);
        Assert.False(car.GetComponent<Collider>().isTrigger);
        // A car 300 ahead stands still, and one 400 ahead stays hidden until the bike closes in
        // under throttle.
        car = PlaceCar(Lanes[0], 300);
        Do("wait 0.1");
        Assert.Equal(0, car.GetComponent<Rigidbody>().velocity.z);
        car = PlaceCar(Lanes[1], 400);
        Do("wait 0.1");
        Assert.False(car.GetComponent<Renderer>().enabled);
        Do("hold Accelerator", "wait 1");
        Assert.True(car.activeSelf && car.GetComponent<Renderer>().enabled);
    }

    [Fact]
    public void RidingIntoACarEndsTheRace()
    {
        Race();
        // A car at the bike's position ends the race within 0.1 s: fire shown, pause panel gone,
        // bike stopped, then game-over text and Restart.
        PlaceCar(Bike.transform.position.x, 0);
        Do("wait 0.1");
        Assert.True(ScoreManager.GameOver);
        Assert.True(Find("Fire").activeSelf);
        Assert.Null(Find("PauseUiPanel"));
        float z = Bike.transform.position.z;
        Do("wait 1.2");
        Assert.Equal(z, Bike.transform.position.z);
        Assert.NotNull(Find("GameOverTxt"));
        Assert.NotNull(Find("RestartBtn"));
    }

    [Fact]
    public void ShootingAnEnemyDownScoresAndTheNextComesFromThePool()
    {
        Race();
        Do("hold Accelerator", "hold Fire");
        // before keeps the score from the last frame without a kill, so the kill must add exactly
        // 500 over it.
        int before = 0;
        Assert.True(Chase(() =>
        {
            if (GameManager.EnemiesKilled == 1)
                return true;
            before = GameManager.Score;
            return false;
        }));
        Assert.Equal(before + 500, GameManager.Score);
        Do("release Fire", "wait 0.1");
        Assert.Equal("X   3", Text("EnemiesText"));
        Assert.Single(Engine.Objects, o => o.activeInHierarchy && o.name == "AiExplosion");
        Do("wait 5");
        // Five seconds later exactly one live enemy without its explosion exists, placed 200 to
        // 250 ahead.
        GameObject next = Engine.Objects.Single(o => o.activeInHierarchy && o.GetComponent<AIScripts>() != null && !o.GetComponent<AIScripts>().AiExplosion.activeSelf);
        Assert.InRange(next.transform.position.z - Bike.transform.position.z, 200, 250);
    }

    [Fact]
    public void AnEnemyTakesThirtyFiveHitsAndMovesToTheWavesFreeLane()
    {
        Race();
        // At 1.7 s the enemy is within 0.36 of a lane no traffic car uses, and no traffic is
        // detected.
        Do("wait 1.7");
        float[] taken = Active("Traffic").Select(car => car.transform.position.x).ToArray();
        float lane = Lanes.OrderBy(x => Math.Abs(x - Enemy.transform.position.x)).First();
        Assert.InRange(Enemy.transform.position.x, lane - 0.36f, lane + 0.36f);
        Assert.False(AIScripts.TrafficDetect);
        Assert.DoesNotContain(lane, taken);
        // Bike and enemy are put in that lane 10 apart so every press hits: 34 shots leave the
        // enemy up and the 35th downs it.
        Bike.transform.position = new Vector3(lane, 0, Bike.transform.position.z);
        Enemy.transform.position = new Vector3(Enemy.transform.position.x, 0, Bike.transform.position.z + 10);
        for (int i = 0; i < 34; i++)
            Do("press F");
        Do("wait 0.5");
        Assert.Equal(0, GameManager.EnemiesKilled);
        Do("press F", "wait 0.5");
        Assert.Equal(1, GameManager.EnemiesKilled);
    }
}
