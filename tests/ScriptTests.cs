/*
 * Builds a few objects by hand in an emptied engine, runs a frame or a few, and checks what one
 * command or component did: moving and firing for Actor, turning for Avoid and lookAt, scrolling
 * for moveBG, and frame stepping for AnimatedGUITexture.
 */
using UnityEngine;
using Xunit;

// The actor's commands and the small components, in a scene of their own.
public class ScriptTests
{
    public ScriptTests() { Engine.Reset(); }

    static GameObject Ball(string name, Vector3 position, float radius)
    {
        GameObject ball = new GameObject(name);
        ball.transform.position = position;
        ball.AddComponent<SphereCollider>().radius = radius;
        return ball;
    }

    [Fact]
    public void MoveCommandMovesAndTurnsTheActor()
    {
        GameObject o = new GameObject("actor");
        o.AddComponent<CharacterController>();
        Actor actor = o.AddComponent<Actor>();
        Engine.Frame();
        MoveCommand move = new MoveCommand();
        move.Initialize(actor, new Vector3(1, 0, 0));
        actor.AddCommand(move);
        Engine.Frame();
        // The command's whole step, one unit, is taken in a single frame. forward only has to lean
        // toward +x, not face it fully.
        Assert.Equal(1, o.transform.position.x, 3);
        Assert.True(o.transform.forward.x > 0.05f);
    }

    public class Recorder : MonoBehaviour
    {
        public int triggers;
        void OnTriggerEnter(Collider other) { triggers++; }
    }

    [Fact]
    public void FireProjectileCommandFiresATaggedProjectileThatIgnoresItsActor()
    {
        GameObject o = new GameObject("actor");
        o.AddComponent<CharacterController>();
        Actor actor = o.AddComponent<Actor>();
        GameObject projectile = GameObject.Prefab("Projectile");
        projectile.AddComponent<Rigidbody>();
        projectile.AddComponent<SphereCollider>().isTrigger = true;
        projectile.AddComponent<Recorder>();
        FireProjectileCommand fire = new FireProjectileCommand();
        fire.Initialize(actor, projectile);
        actor.AddCommand(fire);
        Engine.Frame();
        GameObject clone = GameObject.FindWithTag("Projectile");
        Engine.Frame();
        // 0.4 is 20 × 0.02. The actor's own collider has set off no trigger.
        Assert.Equal(20 * 0.02f, clone.transform.position.x, 3);
        Assert.Equal(0, clone.GetComponent<Recorder>().triggers);
        Ball("wall", new Vector3(1, 0, 0), 0.5f);
        // The wall's sphere spans x 0.5 to 1.5, and the next step brings the clone into it, so one
        // trigger is counted.
        Engine.Frame();
        Assert.Equal(1, clone.GetComponent<Recorder>().triggers);
    }

    [Theory]
    [InlineData(false, false, 0.707f, 0.707f)]
    [InlineData(true, false, -0.707f, 0.707f)]
    [InlineData(true, true, 0, -1)]
    public void AvoidTurnsRightThenLeftThenBackFromCollidersAhead(bool rightBlocked, bool leftBlocked, float x, float z)
    {
        Vector3 start = new Vector3(-10, 0, 0);
        GameObject o = new GameObject("avoider");
        o.transform.position = start;
        o.AddComponent<Avoid>().radius = 2;
        Ball("rock", start + new Vector3(0, 0, 1.5f), 0.5f);
        if (rightBlocked) Ball("right", start + new Vector3(1, 0, 1), 0.5f);
        if (leftBlocked) Ball("left", start + new Vector3(-1, 0, 1), 0.5f);
        Engine.Frame();
        Assert.Equal(x, o.transform.forward.x, 2);
        Assert.Equal(z, o.transform.forward.z, 2);
    }

    [Fact]
    public void LookAtFacesAwayFromItsCreaturesTarget()
    {
        GameObject o = new GameObject("creature");
        BaseCreature creature = o.AddComponent<BaseCreature>();
        creature.Target = new Vector3(10, 0, 0);
        // The creature is disabled so that only lookAt turns the object. With the target at +10 x,
        // forward ends at -x.
        creature.enabled = false;
        o.AddComponent<lookAt>();
        Engine.Frame();
        Assert.Equal(-1, o.transform.forward.x, 3);
    }

    [Fact]
    public void MoveBGScrollsItsMaterial()
    {
        GameObject o = new GameObject("background");
        moveBG bg = o.AddComponent<moveBG>();
        bg.bgMaterial = o.AddComponent<Renderer>().material;
        Game.Frames(10);
        // Ten frames move the offset by 0.02, which is 0.002 a frame.
        Assert.Equal(0.02f, bg.bgMaterial.mainTextureOffset.x, 4);
    }

    [Fact]
    public void AnimatedGUITextureStepsThroughItsFramesOverItsObject()
    {
        GameObject camera = new GameObject("camera");
        // The tag lets Camera.main find this camera.
        camera.tag = "MainCamera";
        camera.AddComponent<Camera>();
        camera.transform.position = new Vector3(0, 0, -10);
        AnimatedGUITexture texture = new GameObject("probe").AddComponent<AnimatedGUITexture>();
        texture.image = new Texture2D(64, 16) { name = "dial" };
        texture.frames = 4;
        texture.fps = 10;
        Game.Frames(15);
        Assert.Equal(2, texture.currentFrame);
        // Four frames across a 64-wide image make 16-pixel frames. The object at the origin
        // projects to the screen centre, 512 by 384, and the 16 by 16 label is centred there: 512
        // − 8 = 504 and 384 − 8 = 376.
        Assert.Equal(new[] { "Label \"dial\" (504, 376, 16, 16)" }, Game.Screen());
    }
}
