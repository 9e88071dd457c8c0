/*
 * Checks the rules the scene tests rely on: ItemManager's lookups, ScriptAnimator's looping and
 * DialogManager's handling of a name no child has. Each test builds on Play, so output is captured
 * and the host starts afresh.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The rules and error paths that the jobs rest on.</summary>
public class RuleTests : Play {
    [Fact]
    public void ItemManagerGivesAMinusOnePlaceholderForAnUnknownIdOrName() {
        ItemManager items = new ItemManager();
        Assert.Equal("Mars land", items.GetItemById(2).GetName());
        Assert.Equal(1, items.GetItemByName("A part of the Orbiter").GetId());
        // Id 3 and a name that differs only in case both give the placeholder with id -1, so name
        // lookup is case-sensitive.
        Assert.Equal(-1, items.GetItemById(3).GetId());
        Assert.Equal(-1, items.GetItemByName("mars land").GetId());
    }

    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void ScriptAnimatorStartsOverOnlyWhenItLoops(bool canLoop) {
        ScriptAnimator anim = new GameObject("Animated").AddComponent<ScriptAnimator>();
        Transform target = anim.transform;
        anim.Init(10, canLoop);
        // Updating before any keyframe is added prints a message instead of moving.
        anim.UpdateAnimator(target);
        Assert.Contains("No keyframes available.", output.ToString());
        foreach(float y in new[] {0f, 1f}) {
            ScriptAnimatorKeyFrames k = new ScriptAnimatorKeyFrames();
            k.setKeyFramePos(0, y);
            k.setSizes(1, 1);
            anim.addKeyframe(k);
        }
        List<float> ys = Enumerable.Range(0, 30).Select(_ => {
            anim.UpdateAnimator(target);
            return target.position.y;
        }).ToList();
        // After y first reaches 1, only a looping animator drops below 0.5 again within the 30
        // updates.
        int top = ys.FindIndex(y => y > 0.99f);
        Assert.True(top >= 0);
        Assert.Equal(canLoop, ys.Skip(top).Any(y => y < 0.5f));
        Assert.Contains("End of keyframes", output.ToString());
    }

    [Fact]
    public void ShowingADialogNoChildHasClosesTheShownOneAndShowsNothing() {
        Load("Game");
        GameObject hello = Find("helloWelcome");
        Assert.True(Until(() => hello.activeSelf, 1.5f));
        DialogManager dm = Get<DialogManager>("DialogManager");
        // An unknown name closes helloWelcome, leaves nothing shown and resets its typing index to
        // 0.
        dm.showDialog("nobody");
        Do("wait 0.1");
        Assert.Null(dm.shownDialog);
        Assert.False(hello.activeSelf);
        Assert.Equal(0, hello.GetComponent<Dialog>().charIdx);
    }
}
