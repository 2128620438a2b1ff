/*
 * Unit tests for the weapon components: each builds a weapon through the shared helper, places
 * CharLife targets with box colliders along the z axis, fires, and checks ammo, target health,
 * player stamina, spawned effects and sounds. Time-dependent effects such as flashes, repeated
 * fire, thrown bottles and fires are checked after Run calls.
 */
using UnityEngine;
using Xunit;

public class WeaponTests : GameTest
{
    /// <summary>
    /// Gives every weapon an AudioSource and a range of 20. Ranged weapons also get their audio
    /// source and a flash object.
    /// </summary>
    T Weapon<T>(float damage) where T : Weapon
    {
        var weapon = new GameObject(typeof(T).Name, typeof(AudioSource), typeof(T)).GetComponent<T>();
        weapon.damage = damage;
        weapon.range = 20;
        // Shots start from the weapon's own origin, which faces +z until rotated, so the targets
        // placed at positive z are in line.
        weapon.fireSpot = weapon.transform;
        var ranged = weapon as RangedWeapon;
        if (ranged)
        {
            ranged.audioSource = weapon.GetComponent<AudioSource>();
            ranged.fire = new GameObject("Flash").transform;
            // The flash starts hidden so the test can see SingleAttack switch it on.
            ranged.fire.gameObject.SetActive(false);
        }
        return weapon;
    }

    /// <summary>
    /// Targets sit on the z axis so their distance from a weapon at the origin is simply z.
    /// </summary>
    static CharLife Target(float z)
    {
        return Make("Target", new Vector3(0, 0, z), typeof(CharLife), typeof(BoxCollider)).GetComponent<CharLife>();
    }

    [Fact]
    public void PistolShotSpendsAmmoAndHarmsWhatItHitsAndRepeatsUntilStopped()
    {
        var pistol = Weapon<Pistol>(10);
        pistol.weaponAmmo = 10;
        var target = Target(10);
        pistol.SingleAttack(1);
        Assert.Equal(9, pistol.weaponAmmo);
        Assert.Equal(99, player.Stamina);
        // A damage of 10 against a target asserted at 100 health leaves 90.
        Assert.Equal(90, target.CurrentHealth);
        Assert.True(pistol.audioSource.isPlaying);
        Assert.True(pistol.fire.gameObject.activeSelf);
        Run(0.2f);
        Assert.False(pistol.fire.gameObject.activeSelf);

        pistol.StartAttack(1);
        Run(0.7f);
        pistol.StopAttack();
        Run(2);
        // The asserts expect two shots between StartAttack and StopAttack: ammo 9 to 7 and health
        // 90 to 70.
        Assert.Equal(7, pistol.weaponAmmo);
        Assert.Equal(70, target.CurrentHealth);
    }

    [Fact]
    public void RocketGunExplodesWhereItHitsAndStopsAtTheLastWholeShot()
    {
        var rocketGun = Weapon<RocketGun>(0);
        var explosion = new GameObject("Explosion");
        Host.MakePrefab(explosion);
        rocketGun.explosion = explosion.transform;
        rocketGun.weaponAmmo = 5;
        rocketGun.bulletsConsumedPerShot = 2;
        Target(10);
        // With 5 rounds and 2 per shot, ammo goes 5, 3, 1. The third call finds only 1 round, so
        // no explosion is expected.
        foreach (bool exploded in new[] { true, true, false })
        {
            rocketGun.SingleAttack(1);
            var expl = GameObject.Find("Explosion(Clone)");
            Assert.Equal(exploded, (bool)expl);
            if (expl) Object.DestroyImmediate(expl);
        }
        Assert.Equal(1, rocketGun.weaponAmmo);
        Assert.Equal(97, player.Stamina);

        rocketGun.weaponAmmo = 2;
        // A 90° yaw aims along +x, away from the target at z = 10, so the shot spends its 2 rounds
        // without hitting anything.
        rocketGun.transform.rotation = Quaternion.Euler(0, 90, 0);
        rocketGun.SingleAttack(1);
        Assert.Equal(0, rocketGun.weaponAmmo);
        Assert.Null(GameObject.Find("Explosion(Clone)"));
    }

    [Fact]
    public void KnifeHarmsTheFirstColliderInRangeAndFistDoesNothing()
    {
        var first = Target(1.5f);
        var behind = Target(3);
        var knife = Weapon<Knife>(5);
        knife.range = 2;
        // The asserted drop from 100 to 90 matches damage 5 times the argument 2. The second
        // target at z = 3 lies beyond range 2.
        knife.SingleAttack(2);
        Assert.Equal(90, first.CurrentHealth);
        Assert.Equal(100, behind.CurrentHealth);

        Weapon<Fist>(5).SingleAttack(2);
        Assert.Equal(90, first.CurrentHealth);
        Assert.Equal(99, player.Stamina);
    }

    [Fact]
    public void MolotovBottleStartsAFireWhereItHits()
    {
        var firePrefab = new GameObject("Fire", typeof(Fire));
        firePrefab.GetComponent<Fire>().lifeTime = 5;
        var bottle = new GameObject("Bottle", typeof(SphereCollider), typeof(AudioSource), typeof(MolotovBottle));
        var smash = new AudioClip();
        bottle.GetComponent<AudioSource>().clip = smash;
        bottle.GetComponent<MolotovBottle>().firePrefab = firePrefab;
        Host.MakePrefab(firePrefab);
        Host.MakePrefab(bottle);
        var molotov = Weapon<MolotovCocktail>(0);
        molotov.projectile = bottle;
        Make("Wall", new Vector3(0, 0, 5), typeof(BoxCollider));
        molotov.SingleAttack(10);
        // After 0.1 s the bottle is still in flight, so no Fire exists yet.
        Run(0.1f);
        var thrown = Object.FindObjectOfType<MolotovBottle>();
        Assert.Null(Object.FindObjectOfType<Fire>());
        Run(0.5f);
        Assert.False(thrown);
        // "One shot audio" is the name Unity gives the temporary object created by
        // AudioSource.PlayClipAtPoint.
        var sound = GameObject.Find("One shot audio").GetComponent<AudioSource>();
        Assert.True(sound.isPlaying);
        Assert.Equal(smash, sound.clip);
        Assert.Equal(new Vector3(0, 0, 5), Object.FindObjectOfType<Fire>().transform.position);
    }

    [Fact]
    public void FireBurnsWhatIsInsideSpreadsOntoTheUnresistantAndGoesOut()
    {
        var fire = Make("Fire", Vector3.zero, typeof(BoxCollider), typeof(Fire)).GetComponent<Fire>();
        fire.GetComponent<BoxCollider>().isTrigger = true;
        fire.damage = 1;
        fire.lifeTime = 1;
        var target = Target(0.5f);
        // Both targets sit inside the trigger box, but only the one without full fire resistance
        // should receive a child Fire.
        var resistant = Target(-0.5f);
        resistant.FireResistance = 1;
        Run(0.3f);
        Assert.True(target.CurrentHealth < 100);
        Assert.True(resistant.CurrentHealth < 100);
        Assert.Single(target.GetComponentsInChildren<Fire>());
        Assert.Empty(resistant.GetComponentsInChildren<Fire>());
        Run(1);
        // A destroyed Unity object converts to false, so this checks that the fire ended after its
        // 1 s lifetime.
        Assert.False(fire);
        Assert.Empty(target.GetComponentsInChildren<Fire>());
    }

    [Fact]
    public void WeaponAssetFindsAWeaponByItsId()
    {
        var pistol = Weapon<Pistol>(0);
        // global:: is needed because inside this class the name Weapon resolves to the helper
        // method, not the type.
        pistol.weaponID = global::Weapon.WeaponID.Pistol;
        WeaponAsset.Instance.weapons.Add(pistol);
        Assert.Same(pistol, WeaponAsset.Instance.GetWeapon(global::Weapon.WeaponID.Pistol));
        Assert.Null(WeaponAsset.Instance.GetWeapon(global::Weapon.WeaponID.Knife));
    }
}
