/*
 * J21, doors: the player looks at a door (InteractObject, layer Interact) and presses the use key.
 * A locked door only sounds its lock until its key is held; then the lock hides and the door opens
 * both leaves, shows what lies behind and, being one-way, loses its collider. A closable secret
 * door closes and counts once; the prompt shows only while closed. EnableDisableObjects sets up
 * its lists at level start.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Each test assigns extra to build its objects into the level before Play runs.
/// </summary>
public class J21_DoorTests : LevelScene
{
    InteractObject door;
    Animation left, right;

    /// <summary>
    /// Builds a door with two leaves, each holding 1 s open and close clips for 90 and 180 degrees.
    /// A corridor is the object shown behind it, and it has four named sounds. A locked door gets a
    /// Lock child and puts the prompt on its unlock text; an unlocked one puts it on its activate
    /// text.
    /// </summary>
    InteractObject Door(bool locked)
    {
        GameObject go = GameScenes.Make("Door", level);
        go.layer = 21;
        go.transform.position = new Vector3(0, 1, 1.5f);
        go.AddComponent<BoxCollider>().size = new Vector3(2, 2, 0.2f);
        go.AddComponent<AudioSource>();
        door = go.AddComponent<InteractObject>();
        door.s_LockSound = new AudioClip("Lock");
        door.s_UnLockSound = new AudioClip("Unlock");
        door.s_OpenSound = new AudioClip("Open");
        door.s_CloseSound = new AudioClip("Close");
        left = GameScenes.Add<Animation>("LeftDoor", go.transform);
        right = GameScenes.Add<Animation>("RightDoor", go.transform);
        foreach (string c in new[] { "Open_90", "Open_180", "Close_90", "Close_180" })
        {
            left.AddClip(new AnimationClip(c, 1f), c);
            right.AddClip(new AnimationClip(c, 1f), c);
        }
        door.LeftDoor = left.gameObject;
        door.RightDoor = right.gameObject;
        door.NextObjectActivate = new[] { GameScenes.Make("Corridor", level) };
        door.b_ObjectLock = locked;
        if (locked) { door.m_Lock = GameScenes.Make("Lock", go.transform); door.en_UnlockText = enumPopUpText.TEXT_PRESS_TO_GET; }
        else door.en_ActivateText = enumPopUpText.TEXT_PRESS_TO_GET;
        return door;
    }

    /// <summary>
    /// Names of the clips played on the door's audio source, in play order.
    /// </summary>
    string[] Sounds() => door.GetComponent<AudioSource>().record.Select(r => r.clip.name).ToArray();
    /// <summary>
    /// True only while both leaves play the named clip.
    /// </summary>
    bool Opens(string clip) => left.IsPlaying(clip) && right.IsPlaying(clip);
    GameObject Prompt => game.bar.m_PopUpText[(int)enumPopUpText.TEXT_PRESS_TO_GET];

    [Fact]
    public void J21_LockedDoorOpensWithItsKeyOnlyAndOneWay()
    {
        // The door needs LOOT_KEY_02, which b_KeyList[1] stands for.
        extra = l => { Door(true).en_LootKey = enumLootKeyType.LOOT_KEY_02; };
        Play();
        Assert.True(Prompt.activeSelf);

        // Without the key, E only plays "Lock": neither leaf moves and the corridor stays hidden.
        Press(KeyCode.E);
        Assert.Equal(new[] { "Lock" }, Sounds());
        Assert.False(left.isPlaying || right.isPlaying);
        Assert.False(door.NextObjectActivate[0].activeSelf);

        // The held key is picked up within 0.3 s without any key press: the unlock sound plays and
        // the lock model hides.
        game.parameter.b_KeyList[1] = true;
        Engine.Run(0.3f);
        Assert.Equal(new[] { "Lock", "Unlock" }, Sounds());
        Assert.False(door.m_Lock.activeSelf);
        // Opening plays the 180-degree clip on both leaves, shows the corridor and turns the
        // collider off. The next E therefore finds nothing and adds no sound.
        Press(KeyCode.E);
        Assert.True(Opens("Open_180"));
        Assert.True(door.NextObjectActivate[0].activeSelf);
        Assert.False(door.GetComponent<Collider>().enabled);
        Press(KeyCode.E);
        Assert.Equal(new[] { "Lock", "Unlock", "Open" }, Sounds());
    }

    [Fact]
    public void J21_ClosableSecretDoorClosesCountsOncePromptsWhileClosed()
    {
        // bDoor_180_Degrees false selects the 90-degree clips. The secret is already in the HUD
        // total at level start.
        extra = l => { Door(false); door.b_AllowClosing = true; door.bDoor_180_Degrees = false; door.b_SecretPlace = true; };
        Play();
        Assert.True(Prompt.activeSelf);
        Assert.Equal("1", game.bar.t_TotalSecret.text);

        // The first E opens the door, counts the secret and shows its pop-up. The second closes
        // it, and the third opens it again without counting a second time.
        Press(KeyCode.E);
        Assert.True(Opens("Open_90"));
        Assert.Equal("1", game.bar.t_CurentSecret.text);
        Assert.True(game.bar.m_PopUpText[(int)enumPopUpText.TEXT_SECRET_PLACE].activeSelf);
        Press(KeyCode.E);
        Assert.True(Opens("Close_90"));
        Press(KeyCode.E);
        Assert.True(Opens("Open_90"));
        Assert.Equal(1, game.parameter.iFoundSecrets);
        Assert.Equal(new[] { "Open", "Close", "Open" }, Sounds());

        // After 4.1 s all pop-ups have gone. Walking away and back to the door, now open, shows no
        // prompt.
        Engine.Run(4.1f);
        Walk(5, 0, 0.2f);
        Walk(0, 0, 0.2f);
        Assert.False(game.bar.m_PopUpText.Any(p => p.activeSelf));
    }

    [Fact]
    public void J21_EnableDisableObjectsSetsUpItsListsAtStart()
    {
        GameObject on = null, off = null;
        EnableDisableObjects setup = null;
        extra = l =>
        {
            // The enable list holds a null entry that has to be passed over, and the door listed
            // in m_OnenDoorList is opened at start.
            Door(false);
            on = GameScenes.Make("Lamp", l, false);
            off = GameScenes.Make("Wall", l);
            setup = GameScenes.Make("Setup", l).AddComponent<EnableDisableObjects>();
            setup.gameObject.AddComponent<MeshRenderer>();
            setup.m_EnableObjList = new[] { on, null };
            setup.m_DisableObjList = new[] { off };
            setup.m_OnenDoorList = new[] { door.gameObject };
        };
        // After 0.1 s of play the setup object's renderer is hidden and both lists are applied.
        // The listed door plays Open_180 and its collider is off.
        Play(2, 0.1f);

        Assert.False(setup.GetComponent<MeshRenderer>().enabled);
        Assert.True(on.activeSelf);
        Assert.False(off.activeSelf);
        Assert.True(Opens("Open_180"));
        Assert.False(door.GetComponent<Collider>().enabled);
    }
}
