// The machines of a level, each with its parts and prefabs as a level's layout holds them, placed beside the
// path of the level layout (LevelLayout) by a test once the level is loaded, best before its first frame: deadly
// ones (saw, laser, spikes, spike ball, gun, door killer, restriction beam), moving and changing ones (button,
// door, niche, teleport, platforms, bubble, hook, bridge, stopper, mutator, vacuum).
using System;
using System.Collections.Generic;
using System.Linq;
using SmoothMoves;
using UnityEngine;

public static partial class Scenes
{
	static readonly List<GameObject> parts = new List<GameObject>();

	/// <summary>Builds a machine into the loaded level: nothing wakes while it is built, only its own objects are
	/// wired, then they wake together, as the level's own objects do when it loads.</summary>
	static T Place<T>(Func<T> build)
	{
		List<Component> wired = Resources.FindObjectsOfTypeAll(typeof(Component)).Cast<Component>().ToList();
		bool wasLoading = Engine.loading;
		Engine.loading = true;
		T machine;
		try { machine = build(); }
		finally { Engine.loading = wasLoading; }
		Wire(wired);
		foreach (GameObject go in parts) go.SetActive(true);
		parts.Clear();
		return machine;
	}

	/// <summary>The machines that levels hold, one kind a level, where each level can still be finished by play: the
	/// deadly ones and the vacuum and bubble stand left of the spawner or under the ceiling, met by a zombie sent left
	/// (a crawler climbs the wall to the ceiling); the stopper lets go at a touch, the gas floats over the killer
	/// door's button. Level_0111's saw, under the ceiling where the remove icon shows, is there to be removed.</summary>
	static void LevelMachines(string level)
	{
		switch (level)
		{
			case "Level_0103": Saw(160); break;
			case "Level_0104": Laser(LevelLayout.Ceiling - 5, 3, 1); break;
			case "Level_0105": Spikes(160, false); break;
			case "Level_0106": SpikeBall(160); break;
			case "Level_0107": Gun(LevelLayout.Ceiling - 5, 1, 150); break;
			case "Level_0109":
				Button_Ground_01 button = GroundButton(270, Button_Ground_01.ButtonType.OnceGround);
				Door(330, button, StarState.Close);
				Niche(350, button, 1);
				break;
			case "Level_0111": Saw(160, LevelLayout.Ceiling - 10); break;
			case "Level_0112": Teleport(280, 560, 0.5f); break;
			case "Level_0113": Platform(150, 400, 30); break;
			case "Level_0114": Stopper(300); break;
			case "Level_0115": Vacuum(160); break;
			case "Level_0201": JumpPad(300, 100); break;
			case "Level_0202": Bubble(130, 60); break;
			case "Level_0203": HookAndBridge(420); break;
			case "Level_0204": Mutation(300, Mutator.MutatorType.crawler); break;
			case "Level_0205": Restriction(300, RestrictionZone.RestrictionType.runner); break;
			case "Level_0206": Door(300, GroundButton(270, Button_Ground_01.ButtonType.Once), StarState.Open, true); break;
		}
	}

	/// <summary>A machine object at a point: its class with a renderer and a sound source, and the given parts.</summary>
	static GameObject Part(string name, float x, float y, params Type[] types)
	{
		GameObject go = new GameObject(name);
		go.SetActive(false);
		foreach (Type t in types.Concat(new[] { typeof(MeshRenderer), typeof(AudioSource) })) go.AddComponent(t);
		go.transform.position = new Vector3(x, y, 0);
		parts.Add(go);
		return go;
	}

	/// <summary>The box of a machine part: solid or a trigger, deep enough to meet the zombies' boxes.</summary>
	static BoxCollider Box(GameObject go, Vector3 center, Vector3 size, bool trigger = false)
	{
		BoxCollider box = go.GetComponent<BoxCollider>() ?? go.AddComponent<BoxCollider>();
		box.center = center;
		box.size = new Vector3(size.x, size.y, 30);
		box.isTrigger = trigger;
		return box;
	}

	static BoneAnimation Clips(GameObject go, params (string name, float length, (float, string)[] triggers)[] clips)
	{
		BoneAnimation anim = go.GetComponent<BoneAnimation>() ?? go.AddComponent<BoneAnimation>();
		foreach (var c in clips) anim.AddClip(c.name, c.length, WrapMode.Once, c.triggers ?? new (float, string)[0]);
		return anim;
	}

	/// <summary>A beam prefab: the beam's class on a unit box that the machine stretches from its emitter.</summary>
	static Transform Beam(string name, Type type)
	{
		GameObject beam = Prefab(name, type, typeof(BoxCollider), typeof(MeshRenderer), typeof(AudioSource));
		Box(beam, Vector3.zero, Vector3.one, type != typeof(LaserDestroy));
		return beam.transform;
	}

	static GameObject Particle(string name) { return Prefab(name, typeof(ParticleSystem)); }
	static float Floor { get { return LevelLayout.FloorTop; } }

	// ---- deadly machines ----

	/// <summary>A saw standing on the floor, or at the height given; its blade turns. Its remove trigger, in front of it, is what a finger held in remove mode hits.</summary>
	public static Saw_01 Saw(float x, float y = LevelLayout.FloorTop + 10)
	{
		return Place(() =>
		{
			GameObject go = Part("Saw_01", x, y, typeof(Saw_01));
			Box(go, Vector3.zero, new Vector3(20, 20));
			RemoveTrigger(go);
			Saw_01 saw = go.GetComponent<Saw_01>();
			saw.normalSaw = Child(go, "NormalSaw");
			saw.bloodSaw = Child(go, "BloodSaw");
			saw.rotate = Child(go, "Blade", typeof(animRotate)).GetComponent<animRotate>();
			return saw;
		});
	}

	/// <summary>The trigger in front of a removable machine that a finger held in remove mode hits (SelectObject).</summary>
	static void RemoveTrigger(GameObject machine)
	{
		GameObject trigger = Child(machine, "RemoveTrigger", typeof(BoxCollider));
		trigger.tag = "RemoveTrigger";
		trigger.transform.localPosition = new Vector3(0, 0, -50);
		Box(trigger, Vector3.zero, new Vector3(20, 20));
	}

	/// <summary>A laser on the left wall at the height given, firing right, or of another type at the x given (a fly
	/// laser fires down): it warns half a second before each firing, fires for actionTime and waits stopTime again.</summary>
	public static Laser_01 Laser(float y, float stopTime, float actionTime, Laser_01.LaserType type = Laser_01.LaserType.left, float x = LevelLayout.WallLeft + 5)
	{
		return Place(() =>
		{
			GameObject go = Part("Laser_01", x, y, typeof(Laser_01));
			Laser_01 laser = go.GetComponent<Laser_01>();
			laser.laserType = type;
			laser.laserStopTime = stopTime;
			laser.laserActionTime = actionTime;
			laser.emiterStar = Child(go, "EmiterStar");
			laser.emiterStar.transform.localPosition = Vector3.zero;
			laser.particlePoint = Child(go, "ParticlePoint", typeof(ParticleSystem));
			laser.laserBeam = Beam("LaserBeam", typeof(LaserDestroy));
			laser.partiRedDot = Particle("RedDot");
			LeaveEmpty(laser, "button");
			return laser;
		});
	}

	/// <summary>Spikes on the floor: a low strip (SpikeCollision), or a spiked wall (SpikeCollisionVertical, tile_SpikeVertical).</summary>
	public static Component Spikes(float x, bool vertical)
	{
		return Place(() =>
		{
			GameObject go = Part(vertical ? "SpikesVertical" : "Spikes", x, Floor, vertical ? typeof(SpikeCollisionVertical) : typeof(SpikeCollision));
			if (vertical) go.tag = "tile_SpikeVertical";
			Box(go, new Vector3(0, vertical ? 20 : 3, 0), vertical ? new Vector3(10, 40) : new Vector3(20, 6));
			return go.GetComponent<MonoBehaviour>();
		});
	}

	/// <summary>A spiked ball resting on the floor (tile_Spike); it turns bloody at a zombie's touch.</summary>
	public static SpikeBall_01 SpikeBall(float x)
	{
		return Place(() =>
		{
			GameObject go = Part("SpikeBall_01", x, Floor + 8, typeof(SpikeBall_01));
			go.tag = "tile_Spike";
			Box(go, Vector3.zero, new Vector3(16, 16));
			Clips(go, ("Idle", 1, null), ("Idle_Blood", 1, null));
			return go.GetComponent<SpikeBall_01>();
		});
	}

	/// <summary>A gun on the left wall at the height given, shooting right (its "left" way) every interval.</summary>
	public static Gun_01 Gun(float y, float interval, float bulletSpeed)
	{
		return Place(() =>
		{
			GameObject go = Part("Gun_01", LevelLayout.WallLeft + 10, y, typeof(Gun_01));
			Gun_01 gun = go.GetComponent<Gun_01>();
			gun.gunActionTime = interval;
			gun.bulletSpeed = bulletSpeed;
			gun.bulletDir = Gun_01.BulletDir.left;
			gun.spawnPoint = Child(go, "SpawnPoint").transform;
			gun.spawnPoint.localPosition = Vector3.zero;
			GameObject bullet = gun.bullet2 = Prefab("Bullet", typeof(Bullet), typeof(BoxCollider), typeof(Rigidbody), typeof(MeshRenderer), typeof(AudioSource));
			Box(bullet, Vector3.zero, new Vector3(4, 4));
			bullet.rigidbody.useGravity = false;
			bullet.rigidbody.constraints = RigidbodyConstraints.FreezeRotation | RigidbodyConstraints.FreezePositionZ;
			bullet.GetComponent<Bullet>().partiEffect = Particle("BulletTrail");
			return gun;
		});
	}

	/// <summary>A restriction zone over the path whose beam, down to the floor, shoots the zombies of one type.</summary>
	public static RestrictionZone Restriction(float x, RestrictionZone.RestrictionType banned)
	{
		return Place(() =>
		{
			GameObject go = Part("RestrictionZone", x, Floor + 60, typeof(RestrictionZone));
			RestrictionZone zone = go.GetComponent<RestrictionZone>();
			zone.restrictionType = banned;
			zone.emiter = Child(go, "Emiter");
			zone.emiter.transform.localPosition = Vector3.zero;
			zone.Beam = Beam("RestrictionBeam", typeof(RestrictionBeam));
			zone.Beam.GetComponent<BoxCollider>().size = new Vector3(1, 1, 60); // deep enough to meet a revived zombie's copy, placed in front (z -16)
			GameObject cross = Prefab("Crosshair", typeof(BoneAnimation));
			cross.GetComponent<BoneAnimation>().playAutomatically = false;
			Clips(cross, ("Aim", 1, new[] { (0.8f, "explosion"), (1f, "AnimEnd") }));
			zone.Beam.GetComponent<RestrictionBeam>().crossPrefab = cross.transform;
			LeaveEmpty(zone.Beam.GetComponent<RestrictionBeam>(), "objectToTrack");
			return zone;
		});
	}

	// ---- buttons, doors and the niche ----

	/// <summary>A ground button of the given type; a timed one stays on for setTime seconds.</summary>
	public static Button_Ground_01 GroundButton(float x, Button_Ground_01.ButtonType type, float setTime = 0)
	{
		return Place(() =>
		{
			GameObject go = Part("Button_Ground_01", x, Floor, typeof(Button_Ground_01));
			Box(go, new Vector3(0, 2, 0), new Vector3(10, 4), true);
			Clips(go, ("Off_to_On", 0.2f, null), ("On_to_Off", 0.2f, null));
			Button_Ground_01 button = go.GetComponent<Button_Ground_01>();
			button.buttonType = type;
			button.setTime = setTime;
			button.Door_Marker = button.Door_Marker_Weight = Prefab("DoorMarker", typeof(MeshRenderer), typeof(animFade));
			button.Door_Marker_Timed = Prefab("DoorMarkerTimed", typeof(MeshRenderer), typeof(animFade));
			Child(button.Door_Marker_Timed, "Time", typeof(UILabel));
			LeaveEmpty(button, "LetterMarker", "LetterMarker2");
			return button;
		});
	}

	/// <summary>A door across the path, open or closed, worked by the button; a killer door crushes what is under it
	/// when it shuts (its clip's enableKiller trigger), and lets go when it opens (disableKiller).</summary>
	public static Door_01 Door(float x, Button_Ground_01 button, StarState state, bool killer = false)
	{
		return Place(() =>
		{
			GameObject go = Part("Door_01", x, Floor + 30, typeof(Door_01));
			Box(go, Vector3.zero, new Vector3(20, 60));
			Clips(go, ("Open", 1, null), ("Close", 1, null), ("Open_to_Close", 0.5f, new[] { (0.5f, "enableKiller") }),
				("Close_to_Open", 0.5f, new[] { (0f, "disableKiller") }));
			Door_01 door = go.GetComponent<Door_01>();
			door.button = button;
			door.starState = state;
			LeaveEmpty(door, "myCollider", "bridgeKiller", "stompKiller");
			if (killer)
			{
				GameObject stomp = Child(go, "StompKiller", typeof(StompKiller), typeof(BoxCollider));
				stomp.transform.localPosition = new Vector3(0, -25, 0);
				Box(stomp, Vector3.zero, new Vector3(24, 10)).enabled = false;
			}
			return door;
		});
	}

	/// <summary>A niche in the wall over the path holding neutral zombies; the OnceGround button opens it and they come out one by one.</summary>
	public static ZombieNeutralSpawner Niche(float x, Button_Ground_01 button, int count)
	{
		return Place(() =>
		{
			GameObject go = Part("ZombieNeutralSpawner", x, Floor + 40, typeof(ZombieNeutralSpawner));
			Clips(go, ("Close", 1, null), ("Close_to_Open", 0.5f, new[] { (0.5f, "endCloseToOpen") }), ("Open", 1, null));
			ZombieNeutralSpawner niche = go.GetComponent<ZombieNeutralSpawner>();
			niche.button = button;
			niche.ZombieCounter = count;
			for (int i = 0; i < count; i++)
			{
				GameObject z = Child(go, "ZombieNeutral", typeof(ZombieNeutralNew), typeof(BoxCollider), typeof(Rigidbody), typeof(AudioSource), typeof(AudioSource), typeof(AudioSource));
				z.tag = "Zombie";
				z.transform.localPosition = Vector3.zero;
				ZombieNeutralNew neutral = z.GetComponent<ZombieNeutralNew>();
				neutral.zombieName = "ZombieNeutral";
				Sounds(neutral);
				LeaveEmpty(neutral, "usedSpikeReference");
				Box(z, new Vector3(0, 5, 0), new Vector3(6, 10));
				z.rigidbody.useGravity = false;
				z.rigidbody.constraints = RigidbodyConstraints.FreezeRotation | RigidbodyConstraints.FreezePositionZ;
				Clips(Child(z, "Animation", typeof(BoneAnimation)), ("Move", 1, null), ("Fall", 1, null));
			}
			return niche;
		});
	}

	// ---- moving machines ----

	/// <summary>A pair of ground teleports: what enters the first comes out of the second after the delay.</summary>
	public static Teleport_01 Teleport(float xIn, float xOut, float delay)
	{
		return Place(() =>
		{
			Teleport_01 In = TeleportPart(xIn, delay), Out = TeleportPart(xOut, delay);
			In.teleportPos = Out.gameObject;
			Out.teleportPos = In.gameObject;
			return In;
		});
	}

	static Teleport_01 TeleportPart(float x, float delay)
	{
		GameObject go = Part("Teleport_01", x, Floor, typeof(Teleport_01), typeof(BoneAnimation));
		Box(go, new Vector3(0, 10, 0), new Vector3(10, 20), true);
		Teleport_01 teleport = go.GetComponent<Teleport_01>();
		teleport.teleDelay = delay;
		teleport.idleParticle = Particle("TeleportIdle");
		teleport.inParticle = Particle("TeleportIn");
		teleport.outParticle = Particle("TeleportOut");
		LeaveEmpty(teleport, "teleZombie");
		return teleport;
	}

	/// <summary>A platform flush with the floor (tile_Floor) moving right and back between two points at the speed given.</summary>
	public static Platform_Move_01 Platform(float x, float toX, float speed)
	{
		return Place(() =>
		{
			GameObject go = Part("Platform_Move_01", x, Floor - 5, typeof(Platform_Move_01));
			go.tag = "tile_Floor";
			Box(go, Vector3.zero, new Vector3(40, 10));
			Platform_Move_01 platform = go.GetComponent<Platform_Move_01>();
			platform.whatAxis = whatAxis.horizontal;
			platform.startDirection = startDirection.right;
			platform.movingSpeed = speed;
			platform.left_GO = Make("PlatformLeft");
			platform.left_GO.transform.position = new Vector3(x - 1, Floor, 0);
			platform.right_GO = Make("PlatformRight");
			platform.right_GO.transform.position = new Vector3(toX, Floor, 0);
			return platform;
		});
	}

	/// <summary>A jump pad on the floor launching up what steps on it.</summary>
	public static Platform_Jump_01 JumpPad(float x, float force)
	{
		return Place(() =>
		{
			GameObject go = Part("Platform_Jump_01", x, Floor + 4, typeof(Platform_Jump_01));
			Box(go, new Vector3(0, -2, 0), new Vector3(16, 4), true);
			Clips(go, ("Idle", 1, null), ("Action", 0.3f, null));
			Platform_Jump_01 pad = go.GetComponent<Platform_Jump_01>();
			pad.jumpDir = JumpDir.up;
			pad.jumpForce = force;
			Sounds(pad);
			return pad;
		});
	}

	/// <summary>A bubble on the floor: it throws back and up what runs into it, hides and comes back.</summary>
	public static Bubble_01 Bubble(float x, float upForce)
	{
		return Place(() =>
		{
			GameObject go = Part("Bubble_01", x, Floor + 8, typeof(Bubble_01));
			Box(go, Vector3.zero, new Vector3(16, 16));
			Clips(go, ("Show", 0.3f, null), ("Hide", 0.3f, new[] { (0.1f, "turnOffBubble") }));
			Bubble_01 bubble = go.GetComponent<Bubble_01>();
			bubble.sideUpForce = bubble.jumpUpForce = upForce;
			bubble.hideParticle = Particle("BubbleHide");
			bubble.showParticle = Particle("BubbleShow");
			return bubble;
		});
	}

	/// <summary>A hook over the path and a bridge (bridge_flag) laid in the floor.</summary>
	public static Machines[] HookAndBridge(float x)
	{
		return Place(() =>
		{
			GameObject hook = Part("Hook_01", x, Floor + 50, typeof(Hook_01));
			Box(hook, Vector3.zero, new Vector3(10, 10));
			Clips(hook, ("Idle", 1, null));
			GameObject bridge = Part("Bridge_01", x + 30, Floor - 5, typeof(Bridge_01));
			bridge.tag = "bridge_flag";
			Box(bridge, Vector3.zero, new Vector3(40, 10));
			return new Machines[] { hook.GetComponent<Hook_01>(), bridge.GetComponent<Bridge_01>() };
		});
	}

	// ---- changing machines ----

	/// <summary>A stopper over the path; its beam down to the floor freezes a zombie that crosses it.</summary>
	public static Stopper_01 Stopper(float x)
	{
		return Place(() =>
		{
			GameObject go = Part("Stopper_01", x, Floor + 60, typeof(Stopper_01));
			Stopper_01 stopper = go.GetComponent<Stopper_01>();
			stopper.type = Stopper_01.Type.up;
			stopper.emiter = Child(go, "Emiter");
			stopper.stoperBeam = Beam("StoperBeam", typeof(StoperBeam));
			return stopper;
		});
	}

	/// <summary>A mutator over the path whose beam turns a zombie into the type given; the level keeps one zombie
	/// of that type ready for it (its mutator counter).</summary>
	public static Mutator Mutation(float x, Mutator.MutatorType into)
	{
		return Place(() =>
		{
			GameObject go = Part("Mutator", x, Floor + 60, typeof(Mutator));
			Mutator mutator = go.GetComponent<Mutator>();
			mutator.type = Mutator.Type.up;
			mutator.mutatorType = into;
			mutator.emiter = Child(go, "Emiter");
			mutator.emiter.transform.localPosition = Vector3.zero;
			mutator.mutatorBeam = Beam("MutatorBeam", typeof(MutatorBeam));
			MutatorBeam beam = mutator.mutatorBeam.GetComponent<MutatorBeam>();
			Level_Manager level = Level_Manager.Instance();
			beam.runnerPrefab = level.runnerZombiePrefab.transform;
			beam.crawlerPrefab = level.crawlerZombiePrefab.transform;
			beam.gasPrefab = level.gasZombiePrefab.transform;
			beam.sleepPrefab = level.sleepWalkerZombiePrefab.transform;
			switch (into)
			{
				case Mutator.MutatorType.runner: level.mutRunner = 1; break;
				case Mutator.MutatorType.crawler: level.mutCrawler = 1; break;
				case Mutator.MutatorType.gas: level.mutGas = 1; break;
				default: level.mutSleepWalker = 1; break;
			}
			return mutator;
		});
	}

	/// <summary>A vacuum over the path: its beam down to the floor lifts a zombie into its head, which puts it back
	/// among the level's zombies to send.</summary>
	public static ButtonOdkurzacz Vacuum(float x)
	{
		return Place(() =>
		{
			GameObject go = Part("ButtonOdkurzacz", x, Floor + 50, typeof(ButtonOdkurzacz));
			Box(go, new Vector3(0, 5, 0), new Vector3(20, 10), true);
			ButtonOdkurzacz vacuum = go.GetComponent<ButtonOdkurzacz>();
			vacuum.emiterStar = Child(go, "EmiterStar");
			vacuum.emiterStar.transform.localPosition = Vector3.zero;
			GameObject beam = Child(go, "VacuumBeam", typeof(ButtonOdkurzaczBeam), typeof(AudioSource));
			beam.transform.localPosition = Vector3.zero;
			Box(beam, Vector3.zero, Vector3.one, true);
			beam.GetComponent<ButtonOdkurzaczBeam>().connectToDady = vacuum;
			vacuum.laserB = beam.transform;
			return vacuum;
		});
	}
}
