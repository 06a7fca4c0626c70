using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts from a first launch: nothing saved, normal time, the given scene loaded as the
// program loads it and two frames run, so that what its scripts spawn has started too.
public abstract class SceneTest
{
    protected SceneTest(int buildIndex)
    {
        Scenes.Register();
        PlayerPrefs.DeleteAll();
        Time.timeScale = 1;
        Load(buildIndex);
    }

    protected static void Load(int buildIndex)
    {
        Engine.Load(buildIndex);
        Engine.Frames(2);
    }

    protected static T Find<T>() => Scenes.Find<T>();
}
