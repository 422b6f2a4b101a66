using System;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from a new game: no saved progress, the desktop platform, billing unpaid, and drives the
/// example's scenes through its commands. A script that throws fails the test.
/// </summary>
public abstract class GameTest : IDisposable
{
	protected GameTest()
	{
		PlayerPrefs.DeleteAll();
		Engine.printed.Clear();
		Engine.errors.Clear();
		Application.platform = RuntimePlatform.LinuxPlayer;
		Input.acceleration = Vector3.zero;
		InAppBillingController.sharedInstance().payForTest = false;
		MISSION_MANAGER.verificarDistanciaCristo = MISSION_MANAGER.verificarDistanciaMaracana = MISSION_MANAGER.verificarDistanciaRioNiteroi = false;
		BotaoMissionManager.missaoSelecionada = 0;
		ACT_LEVER.throttle = 0;
		Scenes.RegisterAll();
	}

	public void Dispose()
	{
		Assert.Empty(Engine.errors);
	}

	protected static void Run(params string[] commands)
	{
		foreach (string c in commands) Host.Execute(c);
	}

	/// <summary>The scene's object of that name, active or not.</summary>
	protected static GameObject Obj(string name)
	{
		return Engine.Objects.First(o => o.name == name);
	}

	protected static T Get<T>(string name) where T : Component
	{
		return Obj(name).GetComponent<T>();
	}

	protected static bool Active(string name)
	{
		return Obj(name).activeInHierarchy;
	}

	protected static MoveAirplane Plane
	{
		get { return GameObject.FindGameObjectWithTag("Player").GetComponent<MoveAirplane>(); }
	}

	protected static int Printed(string part)
	{
		return Engine.printed.Count(l => l.Contains(part));
	}

	protected static string Text(string name)
	{
		return Get<TextMesh>(name).text;
	}

	/// <summary>Runs frames until the condition holds, for at most the time given.</summary>
	protected static void WaitFor(Func<bool> condition, float seconds)
	{
		for (int i = 0; i < seconds * 60f && !condition(); i++) Run("wait 0.017");
		Assert.True(condition());
	}

	/// <summary>Starts FlightSim on a mission and lets the plane settle.</summary>
	protected static void Fly(int mission)
	{
		Run("pref Mission " + mission, "scene FlightSim", "wait 0.5");
	}
}
