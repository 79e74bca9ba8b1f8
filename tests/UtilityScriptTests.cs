/*
 * Tests three small components by attaching each to an object from Host, advancing Engine, then
 * checking the resulting rotation, screen sleep setting or material queues.
 */
using spacebattle;
using UnityEngine;
using Xunit;

public class UtilityScriptTests
{
	[Fact]
	public void RotateTurnsItsObjectOneDegreeAFrameAboutY()
	{
		Host.Reset();
		GameObject spinner = Host.Obj("spinner");
		spinner.AddComponent<rotate>();
		// After thirty steps at one degree each, Y should total 30 degrees.
		Engine.Step(30);
		Host.Near(new Vector3(0, 30, 0), spinner.transform.eulerAngles);
	}

	[Fact]
	public void SettingsScriptKeepsTheScreenOnOnlyWhenAsked()
	{
		Host.Reset();
		Host.Obj("settings").AddComponent<SettingsScript>().screenNeverSleep = false;
		Engine.Step();
		Assert.Equal(SleepTimeout.SystemSetting, Screen.sleepTimeout);
		// This second settings object is added after the first step, so the next assertion
		// reflects its flag.
		Host.Obj("settings").AddComponent<SettingsScript>().screenNeverSleep = true;
		Engine.Step();
		Assert.Equal(SleepTimeout.NeverSleep, Screen.sleepTimeout);
	}

	[Fact]
	public void RenderQueuePutsTheChosenQueueOnEveryMaterial()
	{
		Host.Reset();
		GameObject model = Host.Obj("model");
		model.AddComponent<MeshRenderer>().materials = new[] { new Material((Shader)null), new Material((Shader)null) };
		model.AddComponent<RenderQueue>().ObejctRQ = RenderQueue.RenderQueueLayer.Layer4;
		Engine.Step();
		// Layer4 is expected to set queue 3002 on both materials.
		Assert.All(model.renderer.materials, m => Assert.Equal(3002, m.renderQueue));
	}
}
