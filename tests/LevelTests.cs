/*
 * Checks, on the level objects of build index 2, the score counter, the soldier's health bar, the
 * soldier's movement, hit and freeze, and the ship's approach. Each test runs game time through
 * Scenes and then asserts on positions, active flags and the clip each Animation reports as
 * playing. The player sits at the origin and is looked up by its tag once, in the constructor.
 * Facing gives the unit vector from one transform toward another, and tests compare it with the
 * transform's rotated forward axis to check what that transform faces.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelTests : SceneTest
{
    readonly Transform player;

    public LevelTests() : base(2) => player = GameObject.FindGameObjectWithTag("Player").transform;

    /// <summary>
    /// The difference is divided by the distance, so transforms at the same position give NaN
    /// components; for the soldier at (12,0,16) facing the player at the origin this is (-0.6, 0,
    /// -0.8).
    /// </summary>
    Vector3 Facing(Transform from, Transform to) =>
        (to.position - from.position) * (1f / Vector3.Distance(to.position, from.position));

    [Fact]
    public void Score_counts_up_over_speed_seconds_then_the_skull_and_image_play_and_hide()
    {
        var score = Find<ScoreCounting>();
        Scenes.Run(Frame);
        score.CounteButton(100);
        Assert.True(score.KillSkull.activeSelf && score.KillSkull.GetComponent<Animation>().IsPlaying("Skull"));
        // 0.75 s and 0.25 s are 48 and 16 frames, so the skull is still shown at 0.75 s and hidden
        // by exactly 1 s after the call.
        Scenes.Run(0.75f);
        Assert.True(score.KillSkull.activeSelf);
        Scenes.Run(0.25f);
        Assert.False(score.KillSkull.activeSelf);
        // With the scene's speed of 2, about half of 100 is expected after one of the two seconds.
        Assert.InRange(int.Parse(score.TextScore.text), 47, 53);
        Scenes.Run(1);
        Assert.Equal(100, score.Score);
        var image = score.ScoreImage.GetComponent<Animation>();
        // 1.9 s rounds to 122 frames, putting this check at 250 frames (3.906 s) after the call;
        // the 0.1 s that follows is 6 frames, reaching exactly 256 frames, or 4 s.
        Scenes.Run(1.9f);
        Assert.False(image.IsPlaying(score.ScoreAnim.name));
        Scenes.Run(0.1f);
        Assert.True(image.IsPlaying(score.ScoreAnim.name) && score.ScoreImage.activeSelf);
        // 48 frames shown, then 6 more (310 in all, about 4.84 s) hidden.
        Scenes.Run(0.75f);
        Assert.True(score.ScoreImage.activeSelf);
        Scenes.Run(0.1f);
        Assert.False(score.ScoreImage.activeSelf);
    }

    [Fact]
    public void Health_bar_faces_the_player_filled_to_the_HP_left_and_hides_a_second_later()
    {
        Scenes.Run(Frame);
        var enemy = Find<SoliderAI>().gameObject;
        var bar = enemy.GetComponent<HealthsBar>();
        Assert.False(bar.Canvas.activeSelf);
        enemy.GetComponent<DamageManager>().HP = 40;
        // HP was set directly to 40 of the stub's starting 100, and the fill is expected to be 0.4
        // to four decimals.
        bar.Hit(0);
        Assert.True(bar.Canvas.activeSelf);
        Assert.Equal(0.4f, bar.healthBar.fillAmount, 4);
        Assert.True(Vector3.Distance(bar.Canvas.transform.TransformDirection(0, 0, 1), Facing(bar.Canvas.transform, player)) < 0.01f);
        // 0.95 s rounds to 61 frames and 0.05 s to 3, so the bar hides by exactly 64 frames, one
        // second.
        Scenes.Run(0.95f);
        Assert.True(bar.Canvas.activeSelf);
        Scenes.Run(0.05f);
        Assert.False(bar.Canvas.activeSelf);
    }

    [Fact]
    public void Soldier_walks_to_the_player_runs_to_its_attack_point_and_shoots()
    {
        var soldier = Find<SoliderAI>();
        var animation = soldier.GetComponent<Animation>();
        Scenes.Run(Frame);
        // The Point objects sit at x = 4 and x = -4; this takes the one at -4.
        soldier.PointForAttack = GameObject.FindGameObjectsWithTag("Point").Select(p => p.transform).First(p => p.position.x < 0);
        float start = Vector3.Distance(soldier.transform.position, player.position);
        Scenes.Run(1);
        Assert.True(animation.IsPlaying(soldier.moveAnim.name));
        // The soldier starts 20 units from the player (12, 16 from the origin) and is expected to
        // close 4 to 5 of them in the first second.
        Assert.InRange(start - Vector3.Distance(soldier.transform.position, player.position), 4f, 5f);
        Assert.True(Vector3.Distance(soldier.transform.TransformDirection(0, 0, 1), Facing(soldier.transform, player)) < 0.01f);
        Assert.True(RunUntil(() => Vector3.Distance(soldier.transform.position, player.position) <= soldier.attackDist, 2));
        Scenes.Run(Frame);
        Assert.True(animation.IsPlaying(soldier.Run.name));
        var printed = Printed(() => RunUntil(() => Vector3.Distance(soldier.transform.position, soldier.PointForAttack.position) <= soldier.PointforAttactDistance, 1));
        Assert.Contains("Reached", printed);
        Scenes.Run(Frame);
        int shots = soldier.WeaponSystem.ShotsFired;
        Scenes.Run(0.5f);
        // Half a second is 32 frames, so one shot a frame is expected.
        Assert.Equal(shots + 32, soldier.WeaponSystem.ShotsFired);
    }

    [Fact]
    public void Soldier_hit_plays_the_hit_clip_and_clears_2_seconds_later()
    {
        var soldier = Find<SoliderAI>();
        var damage = soldier.GetComponent<DamageManager>();
        Scenes.Run(Frame);
        damage.hit = true;
        Scenes.Run(Frame);
        Assert.True(soldier.GetComponent<Animation>().IsPlaying(soldier.hit.name));
        // 122 frames still hit, and 6 more make exactly 128 frames, 2 s, when the flag is expected
        // cleared; the second round checks the same after a 0.5 s gap.
        Scenes.Run(1.9f);
        Assert.True(damage.hit);
        Scenes.Run(0.1f);
        Assert.False(damage.hit);
        Scenes.Run(0.5f);
        damage.hit = true;
        Scenes.Run(1.9f);
        Assert.True(damage.hit);
        Scenes.Run(0.1f);
        Assert.False(damage.hit);
    }

    [Fact]
    public void Soldier_out_of_range_is_frozen_in_place()
    {
        var soldier = Find<SoliderAI>();
        var far = new Vector3(0, 0, 100);
        soldier.transform.position = far;
        Scenes.Run(1);
        Assert.Equal(far, soldier.transform.position);
        // 126 is 2+4+8+16+32+64, the sum of all six freeze flags.
        Assert.Equal((RigidbodyConstraints)126, soldier.GetComponent<Rigidbody>().constraints); // every axis frozen
    }

    [Fact]
    public void Ship_glides_to_its_destination_then_faces_the_player_with_its_weapon_on()
    {
        var ship = Find<ShipAI>();
        var destination = GameObject.FindGameObjectWithTag("Destination").transform;
        float before = Vector3.Distance(ship.transform.position, destination.position);
        Scenes.Run(Frame);
        // One frame is expected to close 0.5% of the gap: the ship starts 20 units from the
        // destination, leaving 19.9.
        Assert.Equal(before * 0.995f, Vector3.Distance(ship.transform.position, destination.position), 3);
        Assert.False(ship.TankWeaponcontroller.enabled);
        Assert.True(RunUntil(() => Vector3.Distance(ship.transform.position, destination.position) < 5, 10));
        Assert.True(ship.TankWeaponcontroller.enabled);
        Assert.True(Vector3.Distance(ship.transform.TransformDirection(0, 0, 1), Facing(ship.transform, player)) < 0.01f);
    }
}
