/*
 * Drives the gameplay HUD and scene props by calling handlers and stepping frames, then reads what
 * the player and UI show. The first test presses and releases each HUD button and reads the
 * player's input flags. It then checks the health and ammo display, zoom and auto-shoot. The other
 * tests check the flickering lamp, the barrel's impact sound, the crate's explosion, the
 * frame-rate text and the ray check ahead of the player.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class HudAndPropsTests : GameTest
{
    [Fact]
    public void HudButtonsReachThePlayerAndShowItsState()
    {
        Load("GamePlay");
        GameObject player = GameObject.Find("FPS Player");
        player.transform.position = new Vector3(0, 0, 100);
        InputControl input = player.GetComponent<InputControl>();
        WeaponBehavior weapon = Get<WeaponBehavior>("Sniper");
        GameObject mesh = GameObject.Find("Mesh");
        _PlayerUIController hud = Get<_PlayerUIController>("HUD");
        hud.FirePressed();
        hud.RunPressed();
        hud.JumpPressed();
        hud.GunChangePressed();
        Assert.True(input.fireHold && input.sprintHold && input.jumpPress);
        // Gun change shows up as one step on the input's mouse wheel, and releasing the button
        // sets it back to zero.
        Assert.Equal(1, input.mouseWheel);
        hud.FireReleased();
        hud.RunReleased();
        hud.JumpUnPressed();
        hud.GunChangeReleased();
        Assert.False(input.fireHold || input.sprintHold || input.jumpPress);
        Assert.Equal(0, input.mouseWheel);
        // Only argument 0 presses reload; argument 1 leaves reloadPress false.
        hud.Reload(1);
        Assert.False(input.reloadPress);
        hud.Reload(0);
        Assert.True(input.reloadPress);

        player.GetComponent<FPSPlayer>().hitPoints = 70;
        weapon.bulletsLeft = 3;
        // The slider and text are refreshed during a frame, so a step is needed before they
        // change; the text is bullets left over 30, here 3/30.
        Step();
        Assert.Equal(70, Get<Slider>("Health").value);
        Assert.Equal("3/30", Get<Text>("Ammo").text);

        hud.ZoomPressed();
        Slider zoom = Get<Slider>("Zoom");
        // The scope appears only after a delay: it is not yet shown at 0.1 s but is shown by 0.3
        // s, and the gun mesh is hidden while it is.
        Host.Run(0.1f);
        Assert.False(Active("Scope"));
        Host.Run(0.2f);
        Assert.True(Active("Scope"));
        Assert.False(mesh.activeSelf);
        zoom.value = 25;
        hud.ZoomValueChange();
        Assert.Equal(25, weapon.zoomFOV);
        hud.ZoomReleased();
        Assert.False(input.zoomHold || Active("Scope"));
        Assert.True(mesh.activeSelf);

        _PlayerUIManager manager = Get<_PlayerUIManager>("HUD");
        Image fire = Get<Image>("Fire");
        Assert.False(Active("AutoShoot"));
        Assert.Equal(1, PlayerPrefs.GetInt(_Constants.autoShoot));
        manager.AutoShoot();
        Assert.Equal(0, PlayerPrefs.GetInt(_Constants.autoShoot));
        Assert.True(Active("AutoShoot"));
        // Turning auto-shoot on stores 0 under the pref and dims the fire button to alpha 0.4; the
        // second call hides the AutoShoot object again and sets the alpha to 255.
        Assert.Equal(.4f, fire.color.a);
        manager.AutoShoot();
        Assert.False(Active("AutoShoot"));
        Assert.Equal(255, fire.color.a);
    }

    [Fact]
    public void PropsExplodeBreakSoundAndFlicker()
    {
        Load("GamePlay");
        Light lamp = Get<Light>("Lamp");
        Lightflicker flicker = Get<Lightflicker>("Lamp");
        // Twenty samples are taken 0.1 s apart; each must lie in the flicker range and more than
        // ten must differ, so an intensity that stays constant fails.
        float[] seen = Enumerable.Range(0, 20).Select(i => { Host.Run(0.1f); return lamp.intensity; }).ToArray();
        Assert.All(seen, i => Assert.InRange(i, flicker.minFlickerIntensity, flicker.maxFlickerIntensity));
        Assert.True(seen.Distinct().Count() > 10);

        // The barrel stands 2 units from the crate; a soft knock is silent, a fast one sounds.
        Rigidbody barrel = Get<Rigidbody>("Barrel");
        barrel.velocity = new Vector3(1, 0, 0);
        Host.Run(1.1f);
        Assert.DoesNotContain(logs, l => l.StartsWith("Barrel plays"));
        barrel.transform.position = new Vector3(-2, 0, -20);
        Host.Run(0.02f);
        barrel.velocity = new Vector3(5, 0, 0);
        Host.Run(0.3f);
        Assert.Contains(logs, l => l.StartsWith("Barrel plays impact"));

        barrel.transform.position = new Vector3(-2, 0, -20);
        barrel.velocity = Vector3.zero;
        Host.Run(0.02f);
        // Damage is sent from the crate up through its parents; DontRequireReceiver keeps a
        // missing handler from raising an error.
        GameObject.Find("Crate").transform.SendMessageUpwards("Damage", 100f, SendMessageOptions.DontRequireReceiver);
        Step();
        Assert.False(Active("Crate") || Active("Lamp"));
        Assert.True(Active("Explosion(Clone)") && Active("BrokenLamp(Clone)"));
        Assert.True(barrel.velocity.x < 0);
        Assert.Contains(logs, l => l.StartsWith("Explosion(Clone) plays explosion"));
    }

    [Fact]
    public void FrameRateShowsAndTheRayTestNamesWhatIsAhead()
    {
        Load("GamePlay");
        Host.Run(3);
        // With frames of 0.02 s, the text reads 20.0 ms and 1000 / 20 = 50 fps.
        Assert.Equal("20.0 ms (50 fps)", Get<Text>("FPSText").text);

        // Facing back, at the barrel 5 units away.
        GameObject player = GameObject.Find("FPS Player");
        player.transform.position = new Vector3(-2, 0, -15);
        player.transform.rotation = Quaternion.Euler(0, 180, 0);
        // Logs are cleared so that only the ray check's output from a single frame is matched.
        logs.Clear();
        Host.Run(0.02f);
        Assert.Contains("Barrel", logs);
    }
}
