using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using static Scenes;

/// <summary>Traffic, effects and helpers of the levels: jobs 26 and 31 to 37.</summary>
public class PropTests : GameTest
{
    /// <summary>
    /// Counts the live objects with the tag, so spawned clones show up as they appear.
    /// </summary>
    static int Count(string tag) => GameObject.FindGameObjectsWithTag(tag).Length;

    [Fact]
    public void TheThrowerPushesAHeavyStoneDownEveryHalfSecondForFiveSeconds()
    {
        ThrowObjects thrower = Add<ThrowObjects>("Thrower");
        (thrower.player, thrower.stone) = (Make("Player").transform, Engine.Prefab(Make("Rock", tag: "Rock")));
        // The first rock is out by 0.54 s with mass 50 and falling. With one every half second,
        // ten are out by 5.44 s, and the first is destroyed by 5.64 s.
        Engine.Run(0.54f);
        GameObject first = GameObject.FindWithTag("Rock");
        Rigidbody rb = first.GetComponent<Rigidbody>();
        Assert.Equal((1, 50f), (Count("Rock"), rb.mass));
        Assert.True(rb.velocity.y < 0);
        Engine.Run(4.9f);
        Assert.Equal((10, true), (Count("Rock"), (bool)first));
        Engine.Run(0.2f);
        Assert.False(first);
    }

    [Fact]
    public void TrafficSpawnsACarEveryTenSecondsThatDrivesAndGoes()
    {
        TrafficCreater spawner = Add<TrafficCreater>("Spawner");
        GameObject car = Make("Car", tag: "Car");
        car.AddComponent<TrafficMover>().life = 12;
        // Engine.Prefab turns the made car into a template, so no Car counts until one spawns.
        spawner.cars.Add(Engine.Prefab(car));
        // The first car appears under the spawner between 2.9 s and 3.1 s. Ten seconds later there
        // are two, with the first near z = -50, and with life 12 it is gone two seconds after
        // that.
        Engine.Run(2.9f);
        Assert.Equal(0, Count("Car"));
        Engine.Run(0.2f);
        GameObject first = GameObject.FindWithTag("Car");
        Assert.Equal(spawner.transform, first.transform.parent);
        Engine.Run(10);
        Assert.Equal(2, Count("Car"));
        Assert.InRange(first.transform.position.z, -51f, -49f);
        Engine.Run(2);
        Assert.False(first);
    }

    [Fact]
    public void WateringStartsOffAndTurnsOnWithItsButton()
    {
        watering w = Add<watering>("Watering");
        (w.waterParticles, w.pivot) = (Make("Water"), Make("Pivot"));
        Collider pivot = w.pivot.AddComponent<BoxCollider>();
        Engine.Step();
        // Nothing runs until WateringP; then the water particles and the pivot's collider both
        // turn on.
        Assert.False(w.waterParticles.activeSelf || pivot.enabled);
        w.WateringP();
        Assert.True(w.waterParticles.activeSelf && pivot.enabled);
    }

    [Fact]
    public void WipersWipeEveryFiveSecondsForASecondAndAHalf()
    {
        AnimationClipViper wipers = Add<AnimationClipViper>("Wipers");
        Animator[] both = { Add<Animator>("Left"), Add<Animator>("Right") };
        (wipers.v1, wipers.v2) = (both[0].gameObject, both[1].gameObject);
        // Both wipers set vipe at 5 s and clear it before 6.24 s, and the left one sets it again
        // by 10.04 s.
        Engine.Run(5.04f);
        Assert.True(both[0].GetBool("vipe") && both[1].GetBool("vipe"));
        Engine.Run(1.2f);
        Assert.False(both[0].GetBool("vipe") || both[1].GetBool("vipe"));
        Engine.Run(3.8f);
        Assert.True(both[0].GetBool("vipe"));
    }

    [Fact]
    public void TheSignShakesInALoopBlueThenGreen()
    {
        ShakeIT sign = Add<ShakeIT>("Sign");
        (sign.blue, sign.green) = (new Material(), new Material());
        sign.gameObject.AddComponent<MeshRenderer>();
        Engine.Step();
        // Blue at once, green by 0.98 s with the sign back at its rest position, then blue again a
        // second later.
        Assert.Equal(sign.blue, sign.meshOfThisObject.material);
        Engine.Run(0.98f);
        Assert.Equal((sign.green, Vector3.zero), (sign.meshOfThisObject.material, sign.transform.localPosition));
        Engine.Run(1);
        Assert.Equal(sign.blue, sign.meshOfThisObject.material);
    }

    [Fact]
    public void TheIndicatorChangesColourAndMovesUpThenDownEveryTwoSeconds()
    {
        Light light = Add<Light>("Indicator");
        light.gameObject.AddComponent<indicatorLight>();
        Engine.Step();
        // Intensity starts at 5. By 2.1 s the light is reddish and raised, by 4.1 s it is bluish
        // at its top, and a second later it is 2 to 3 units lower.
        Assert.Equal(5f, light.intensity);
        Engine.Run(2.1f);
        Assert.True(light.color.r > light.color.b);
        Assert.InRange(light.transform.localPosition.y, 0.01f, 1f);
        Engine.Run(2);
        float top = light.transform.localPosition.y;
        Assert.True(light.color.b > light.color.r);
        Engine.Run(1);
        Assert.InRange(light.transform.localPosition.y, top - 3f, top - 2f);
    }

    [Fact]
    public void TheTypewriterAppendsALetterAFrameAndATenthOfASecondApart()
    {
        TypeWriter writer = Add<TypeWriter>("Writer");
        writer.printText = Add<Text>("Text");
        writer.printText.text = ">";
        // The first letter is written during TextType itself, and each later one needs just over
        // 0.1 s: only "a" shows at 0.1 s and "ab" at 0.14 s.
        writer.TextType("abc");
        Assert.Equal(">a", writer.printText.text);
        Engine.Run(0.1f);
        Assert.Equal(">a", writer.printText.text);
        Engine.Run(0.04f);
        Assert.Equal(">ab", writer.printText.text);
        Engine.Run(1);
        Assert.Equal(">abc", writer.printText.text);
    }

    [Fact]
    public void OnlyTheFirstPersistentObjectSurvivesSceneLoads()
    {
        // Loading Menu twice creates a second Music object; after the load steps, only the first
        // one remains.
        Engine.Scenes["Menu"] = () => Add<DontDestroyOnLoad>("Music", tag: "Music");
        SceneManager.LoadScene("Menu");
        Engine.Step();
        GameObject first = GameObject.FindWithTag("Music");
        SceneManager.LoadScene("Menu");
        Engine.Step();
        Engine.Step();
        Assert.Equal(first, Assert.Single(GameObject.FindGameObjectsWithTag("Music")));
    }
}
