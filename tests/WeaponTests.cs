/*
 * Xunit tests for WeaponController2D, RaycastRangedWeapon and ProjectileRangedWeapon firing at a
 * MechTargetable at (5, 0) on layer 8. The helpers build weapons inactive with a muzzle one unit
 * along local x, a 0.1 s attack interval and a 1 s reload. The projectile weapon draws bullets
 * from an ObjectPool. The asserted armor values fall by 5 for each hit, and health stays unchanged
 * while armor remains.
 */
using System;
using System.Collections.Generic;
using Assets.ScriptsCore.DataStructure.Pool;
using Assets.ScriptsCore.Item.Targetable;
using Assets.ScriptsCore.Item.Weapon;
using UnityEngine;
using Xunit;

namespace Assets.Tests
{
	public class WeaponTests : IDisposable
	{
		private readonly MechTargetable target;

		public WeaponTests()
		{
			Host.Reset();
			// Layer 8 is the bit the raycast weapon's shot mask selects.
			var targetObject = new GameObject("Target") { layer = 8 };
			targetObject.transform.position = new Vector3(5, 0, 0);
			targetObject.AddComponent<CircleCollider2D>();
			target = targetObject.AddComponent<MechTargetable>();
		}

		public void Dispose()
		{
			Host.Reset();
		}

		/// <summary>
		/// The weapon stays inactive until the caller activates it, so its fields are set before it
		/// wakes. A null parent leaves it at the root.
		/// </summary>
		private static T Weapon<T>(Transform parent) where T : RangedWeapon
		{
			var go = new GameObject(typeof(T).Name);
			go.SetActive(false);
			go.transform.SetParent(parent, false);
			var weapon = go.AddComponent<T>();
			var muzzle = new GameObject("Muzzle");
			muzzle.transform.SetParent(go.transform, false);
			muzzle.transform.localPosition = new Vector3(1, 0, 0);
			weapon.BulletFiringTransform = muzzle.transform;
			weapon.AttackIntervalTime = 0.1f;
			weapon.ReloadIntervalTime = 1f;
			return weapon;
		}

		private static ProjectileRangedWeapon ProjectileWeapon(Transform parent)
		{
			var prefabs = new GameObject("Prefabs");
			// The template bullet sits under an inactive parent so it never becomes active itself.
			// Zero gravity keeps shots on a straight line.
			prefabs.SetActive(false);
			var bullet = new GameObject("Bullet");
			bullet.transform.SetParent(prefabs.transform, false);
			bullet.AddComponent<Projectile>();
			bullet.GetComponent<Rigidbody2D>().gravityScale = 0;
			bullet.AddComponent<CircleCollider2D>().radius = 0.1f;
			var weapon = Weapon<ProjectileRangedWeapon>(parent);
			weapon.GetComponent<ObjectPool>().Prefab = bullet;
			weapon.GetComponent<ObjectPool>().Count = 2;
			return weapon;
		}

		[Fact]
		public void TheControllerAimsFiresIdlesAndTogglesThroughItsWeapons()
		{
			var controllerObject = new GameObject("Controller");
			controllerObject.SetActive(false);
			var controller = controllerObject.AddComponent<WeaponController2D>();
			var raycast = Weapon<RaycastRangedWeapon>(controllerObject.transform);
			raycast.ShotLayerMask = 1 << 8;
			var projectile = ProjectileWeapon(controllerObject.transform);
			// Activating the controller turns on the first weapon only.
			controller.Weapons = new List<BaseWeapon> { raycast, projectile };
			var states = new List<string>();
			raycast.OnFireEnter = (s, e) => states.Add("fire " + e.PreviousState);
			raycast.OnIdleEnter = (s, e) => states.Add("idle " + e.PreviousState);
			controllerObject.SetActive(true);
			Assert.True(raycast.gameObject.activeSelf);
			Assert.False(projectile.gameObject.activeSelf);
			Host.Frame();

			controller.Aim(new Vector3(0, 1, 0), true);
			Assert.NotEqual(0, raycast.transform.eulerAngles.z);
			// Two Fires with no frame between give one hit: the second falls within the attack
			// interval. The state log shows one fire entry between idle entries, each with the
			// previous state.
			controller.Fire(new Vector3(1, 0, 0), true);
			controller.Fire(new Vector3(1, 0, 0), true);
			Assert.Equal(95, target.ArmorStat.Value);
			Assert.Equal(100, target.HealthStat.Value);
			Assert.Equal(WeaponState.Firing, raycast.MotorState);
			controller.Idle();
			Assert.Equal(new[] { "idle Idle", "fire Idle", "idle Firing" }, states);

			controller.ToggleWeapon();
			Assert.False(raycast.gameObject.activeSelf);
			Assert.True(projectile.gameObject.activeSelf);
			controller.Aim(new Vector3(1, 0, 0), true);
			controller.Fire(new Vector3(1, 0, 0), true);
			// One shot leaves 5 bullets. The projectile needs frames to reach the target before
			// armor drops to 90.
			Assert.Equal(5, projectile.CurrentNumberOfBullets);
			Host.Frames(20);
			Assert.Equal(90, target.ArmorStat.Value);
			controller.Aim(Vector3.zero, false);
			controller.Fire(Vector3.zero, false);
			// The pooled bullet is found among the weapon's children. With the false flag, the
			// shot is expected to head along negative x.
			Assert.Equal(-1, projectile.gameObject.GetComponentInChildren<Projectile>().ProjectileDirection.x, 3);

			controller.ToggleWeapon();
			Assert.True(raycast.gameObject.activeSelf);
			// The expected 80 counts two more hits of 5: first with the last bullet, then, after
			// the emptied clip reloads across two toggles and 70 frames, with a fresh one.
			raycast.CurrentNumberOfBullets = 1;
			Host.Frames(10);
			controller.Fire(new Vector3(1, 0, 0), true);
			controller.ToggleWeapon();
			controller.ToggleWeapon();
			Host.Frames(70);
			controller.Fire(new Vector3(1, 0, 0), true);
			Assert.Equal(80, target.ArmorStat.Value);
		}

		[Fact]
		public void AMissedShotSpendsAmmoAndAnEmptyClipReloadsAfterTheReloadTime()
		{
			var weapon = Weapon<RaycastRangedWeapon>(null);
			weapon.NumberOfBulletsInClip = weapon.CurrentNumberOfBullets = 2;
			var reloads = 0;
			weapon.OnReloadEnter = (s, e) => reloads++;
			weapon.gameObject.SetActive(true);

			// Shooting upward misses the target at (5, 0) but still spends ammo. The 10 frames let
			// the attack interval pass, so the second shot empties the clip and enters Reload
			// once.
			weapon.Fire(new Vector3(0, 1, 0), true);
			Host.Frames(10);
			weapon.Fire(new Vector3(0, 1, 0), true);
			Assert.Equal(100, target.ArmorStat.Value);
			Assert.Equal(0, weapon.CurrentNumberOfBullets);
			Assert.Equal(WeaponState.Reload, weapon.MotorState);
			Assert.Equal(1, reloads);

			Host.Frames(40);
			// A shot during the reload does nothing even though it aims at the target. After the
			// remaining frames the clip is full and the weapon is idle.
			weapon.Fire(new Vector3(1, 0, 0), true);
			Assert.Equal(100, target.ArmorStat.Value);
			Host.Frames(30);
			Assert.Equal(2, weapon.CurrentNumberOfBullets);
			Assert.Equal(WeaponState.Idle, weapon.MotorState);
		}

		[Fact]
		public void AShotLeavesTheTurnedMuzzleAndAnEmptyPoolSpendsNoAmmo()
		{
			var weapon = ProjectileWeapon(null);
			// A pool of one bullet.
			weapon.GetComponent<ObjectPool>().Count = 1;
			weapon.gameObject.SetActive(true);

			for (var i = 0; i < 100; i++)
			{
				weapon.Aim(new Vector3(0, 1, 0), true);
				Host.Frame();
			}

			weapon.Fire(new Vector3(0, 1, 0), true);
			// Facing right, aiming up turns the weapon a quarter turn: the muzzle at (1, 0) goes to (0, 1).
			var shot = weapon.transform.GetChild(1).position;
			Assert.Equal(0, shot.x, 2);
			Assert.Equal(1, shot.y, 2);
			Host.Frames(10);
			// The only bullet is still out, so this Fire spends nothing and the count stays at the
			// 5 left by the first shot.
			weapon.Fire(new Vector3(0, 1, 0), true);

			Assert.Equal(5, weapon.CurrentNumberOfBullets);
		}
	}
}
