// The start's postfx example: the post-processing pieces that no scene uses.
using System;
using UnityEngine;
using UnityEngine.PostProcessing;

public static class PostFx
{
    /// <summary>Materials from a MaterialFactory, then a wheel spun with the up arrow held for one second.</summary>
    public static void Run()
    {
        Engine.Reset();
        // Only these two shader names are created, so the two Get calls below find them while
        // Missing/Shader has nothing behind it.
        new Shader("Hidden/Post FX/Blur");
        new Shader("Bloom");
        var factory = new MaterialFactory();
        var blur = factory.Get("Hidden/Post FX/Blur");
        var bloom = factory.Get("Bloom");
        // The third Get repeats Bloom, so the comparison prints True only when the factory returns
        // the same material object it made before.
        Console.WriteLine("materials: " + blur.name + ", " + bloom.name + "; same again: " + (factory.Get("Bloom") == bloom));
        try
        {
            // The catch expects an unknown name to throw ArgumentException; its message is printed
            // and the example goes on.
            factory.Get("Missing/Shader");
        }
        catch (ArgumentException e)
        {
            Console.WriteLine("refused: " + e.Message);
        }
        factory.Dispose();
        // Unity's bool test on an Object turns false once it is destroyed, and Destroy takes
        // effect at frame end, hence one Step before the check.
        Engine.Step();
        Console.WriteLine("after Dispose: " + (blur ? "alive" : "destroyed") + ", " + (bloom ? "alive" : "destroyed"));

        ExampleWheelController wheel = null;
        Engine.Build(() =>
        {
            var go = Build.Obj("Wheel", typeof(Rigidbody), typeof(ExampleWheelController));
            wheel = go.GetComponent<ExampleWheelController>();
            wheel.acceleration = 10;
            wheel.motionVectorRenderer = Build.Obj("Motion Vectors", typeof(MeshRenderer)).GetComponent<Renderer>();
        });
        Input.SetKey(KeyCode.UpArrow, true);
        Engine.Run(1);
        Input.SetKey(KeyCode.UpArrow, false);
        var spin = wheel.GetComponent<Rigidbody>().angularVelocity;
        float motion = wheel.motionVectorRenderer.material.GetFloat(Shader.PropertyToID("_MotionAmount"));
        Console.WriteLine("wheel spin x: " + spin.x.ToString("0.00") + " rad/s; motion amount: " + motion.ToString("0.000"));
    }
}
