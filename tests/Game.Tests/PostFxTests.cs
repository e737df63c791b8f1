// Tests of the post-processing pieces no scene uses: MaterialFactory and ExampleWheelController.
using System;
using UnityEngine;
using UnityEngine.PostProcessing;
using Xunit;

public class PostFxTests
{
    [Fact]
    public void TheFactoryMakesOneMaterialPerShaderNamedAfterItsLastPart()
    {
        Engine.Reset();
        // Both shaders are created first so that Get can find them by name; the next test shows
        // Get throwing when the name is unknown.
        new Shader("Hidden/Post FX/Blur");
        new Shader("Bloom");
        var factory = new MaterialFactory();
        var blur = factory.Get("Hidden/Post FX/Blur");
        var bloom = factory.Get("Bloom");
        // The material name is the text after the shader name's last slash with a prefix added:
        // "Hidden/Post FX/Blur" gives "PostFX - Blur", and "Bloom", which has no slash, is used
        // whole.
        Assert.Equal("PostFX - Blur", blur.name);
        Assert.Equal("PostFX - Bloom", bloom.name);
        // A second Get with the same name returns the stored material rather than a new one.
        Assert.Same(blur, factory.Get("Hidden/Post FX/Blur"));
        factory.Dispose();
        // The step lets the destruction done by Dispose take effect before the materials are
        // tested as false.
        Engine.Step();
        Assert.False(blur);
        Assert.False(bloom);
        // Dispose also forgets the stored materials, so the same name now yields a new one.
        Assert.NotSame(blur, factory.Get("Hidden/Post FX/Blur"));
    }

    [Fact]
    public void TheFactoryRefusesAnUnknownShader()
    {
        Engine.Reset();
        var factory = new MaterialFactory();
        var refused = Assert.Throws<ArgumentException>(() => factory.Get("Missing/Shader"));
        Assert.Equal("Shader not found (Missing/Shader)", refused.Message);
    }

    [Fact]
    public void TheArrowKeysSpinTheWheelAndSetTheMotionAmount()
    {
        Engine.Reset();
        ExampleWheelController wheel = null;
        Engine.Build(() =>
        {
            wheel = Build.Obj("Wheel", typeof(Rigidbody), typeof(ExampleWheelController)).GetComponent<ExampleWheelController>();
            // With acceleration 10, holding Up for one second leaves the x angular velocity at
            // -10.
            wheel.acceleration = 10;
            wheel.motionVectorRenderer = Build.Obj("Motion Vectors", typeof(MeshRenderer)).GetComponent<Renderer>();
        });
        var body = wheel.GetComponent<Rigidbody>();
        var material = wheel.motionVectorRenderer.material;
        int motion = Shader.PropertyToID("_MotionAmount");
        Input.SetKey(KeyCode.UpArrow, true);
        Engine.Run(1);
        Assert.Equal(-10, body.angularVelocity.x, 1);
        Assert.Equal(0.1f, material.GetFloat(motion), 2);
        Engine.Run(2);
        // After three seconds the amount is 0.25, not three times the 0.1 of the first second, so
        // it stops growing.
        Assert.Equal(0.25f, material.GetFloat(motion), 3);
        Input.SetKey(KeyCode.UpArrow, false);
        Input.SetKey(KeyCode.DownArrow, true);
        // Six seconds of Down turn the spin around and leave it at +30 on x, with the motion
        // amount at -0.25, the negative of the Up value.
        Engine.Run(6);
        Assert.Equal(30, body.angularVelocity.x, 1);
        Assert.Equal(-0.25f, material.GetFloat(motion), 3);
        Assert.Empty(Engine.Errors);
    }
}
