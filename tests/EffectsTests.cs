/*
 * Drives two visual effects by stepping the scene. A fever message makes the flash jump to its
 * start alpha and fade to zero over its fade time. The rays turn about Z as frames pass.
 */
using UnityEngine;
using Xunit;

public class FlashCanvasTests : SceneTest
{
    [Fact]
    public void AFeverFlashesToStartAlphaAndFadesOut()
    {
        var flash = Add<FlashCanvas>();
        flash.alpha = flash.gameObject.AddComponent<CanvasGroup>();
        flash.alpha.alpha = 0f;

        flash.gameObject.SendMessage("OnFeverFire", null);
        Assert.Equal(flash.StartAlpha, flash.alpha.alpha);

        Engine.Step(flash.fadeTime / 2);
        // InCirc fades slowly at first: at half time most of StartAlpha is left.
        Assert.InRange(flash.alpha.alpha, flash.StartAlpha * 0.8f, flash.StartAlpha - 0.01f);
        Engine.Step(flash.fadeTime / 2);
        Assert.Equal(0f, flash.alpha.alpha);
    }
}

public class RayRotationTests : SceneTest
{
    [Fact]
    public void TheRaysTurnAboutZOnceAFrame()
    {
        var rays = Add<RayRotation>();

        Engine.Step(0.5f);
        Engine.Step(0.01f);

        // Steps of 0.5 and 0.01 seconds each add one degree, so the turn counts frames, not
        // elapsed time.
        Assert.Equal(2f, rays.transform.eulerAngles.z, 3);
    }
}
