using System;
using System.Linq;
using Unidux.Example.Todo;
using Xunit;

// The Unidux Todo example through the start's todo mode, and the reducers and filter it rests on.
public class TodoTests
{
    // The screens a run printed, in order.
    static string[] Screens(string output) =>
        output.Split("== screen ==").Skip(1).Select(s => s.Split("== end ==")[0]).ToArray();

    [Fact]
    public void EndingAnEditAddsTheTextAndClearsTheInput()
    {
        // type enters the text and ends the edit; the second type has no text, so its edit ends
        // empty.
        string[] s = Screens(new HostRun().Run("type InputField buy milk\nscreen\ntype InputField\nscreen", "todo"));
        Assert.Contains("text Text: buy milk", s[0]);
        Assert.Contains("toggle Toggle: off", s[0]);
        Assert.DoesNotContain("InputText", s[0]);
        Assert.Contains("text Placeholder: What needs to be done?", s[0]);
        // An empty text is added too: a second cell with a toggle and no text.
        Assert.Contains("text Text#0: buy milk", s[1]);
        Assert.Contains("toggle Toggle#1: off", s[1]);
        Assert.DoesNotContain("text Text#1", s[1]);
    }

    [Fact]
    public void ToggleMarksOnlyItsTodoAndRenderingFromStateDoesNotDispatch()
    {
        // Until the filter changes, Toggle#0 is a's cell; clicking it completes a and leaves b
        // active.
        string[] s = Screens(new HostRun().Run(
            "type InputField a\ntype InputField b\nclick Toggle#0\nscreen\n" +
            // Active puts b into a's cell, All puts a back: setting isOn from the state must not toggle b.
            "click FilterActive\nclick FilterAll\nscreen\nclick Toggle#0\nscreen", "todo"));
        Assert.Contains("toggle Toggle#0: on", s[0]);
        Assert.Contains("toggle Toggle#1: off", s[0]);
        Assert.Contains("text Text#0: a", s[1]);
        Assert.Contains("toggle Toggle#0: on", s[1]);
        Assert.Contains("toggle Toggle#1: off", s[1]);
        Assert.Contains("toggle Toggle#0: off", s[2]);
        Assert.Contains("toggle Toggle#1: off", s[2]);
    }

    [Fact]
    public void FilterButtonsChooseTheTodosAndDisableTheCurrentOne()
    {
        // s[1]: with a completed, Active shows only b. Adding c while on Active re-renders,
        // Completed then shows only a, and All shows all three with c third.
        string[] s = Screens(new HostRun().Run(
            "screen\ntype InputField a\ntype InputField b\nclick Toggle#0\nclick FilterActive\nscreen\n" +
            "type InputField c\nscreen\nclick FilterCompleted\nscreen\nclick FilterAll\nscreen", "todo"));
        // The current filter's button is the one not interactable, and All is current at the
        // start.
        Assert.Contains("clickable: InputField, FilterAll (not interactable), FilterActive, FilterCompleted", s[0]);
        Assert.Contains("text Text: b", s[1]);
        Assert.DoesNotContain("text Text#", s[1]);
        Assert.Contains("FilterAll, FilterActive (not interactable), FilterCompleted", s[1]);
        // The list re-renders on a change of the todos too: c shows in the Active list.
        Assert.Contains("text Text#0: b", s[2]);
        Assert.Contains("text Text#1: c", s[2]);
        Assert.Contains("text Text: a", s[3]);
        Assert.Contains("toggle Toggle: on", s[3]);
        Assert.Contains("FilterActive, FilterCompleted (not interactable)", s[3]);
        Assert.Contains("text Text#2: c", s[4]);
        Assert.Contains("FilterAll (not interactable), FilterActive, FilterCompleted", s[4]);
    }

    [Fact]
    public void AddGivesTheNextIdAtTheEndAndToggleSetsOnlyTheMatchingId()
    {
        // Reduce returns the state to use next, so it is assigned back each time.
        var state = new State();
        var reducer = new TodoDuck.Reducer();
        foreach (string text in new[] { "a", "", "c" })
            state = reducer.Reduce(state, TodoDuck.ActionCreator.CreateTodo(text));
        Assert.Equal(new uint[] { 0, 1, 2 }, state.Todo.List.Select(t => t.Id));
        Assert.Equal(new[] { "a", "", "c" }, state.Todo.List.Select(t => t.Text));
        Assert.Equal(3u, state.Todo.Index);
        Assert.True(state.Todo.IsStateChanged);

        state = reducer.Reduce(state, TodoDuck.ActionCreator.ToggleTodo(new Todo(1, "stale"), true));
        Assert.Equal(new[] { false, true, false }, state.Todo.List.Select(t => t.Completed));
        Assert.Equal("", state.Todo.List[1].Text);
        state = reducer.Reduce(state, TodoDuck.ActionCreator.ToggleTodo(state.Todo.List[1], false));
        state = reducer.Reduce(state, TodoDuck.ActionCreator.ToggleTodo(new Todo(9), true));
        Assert.All(state.Todo.List, t => Assert.False(t.Completed));
    }

    [Theory]
    [InlineData(VisibilityFilter.Show_All, "x,y,z")]
    [InlineData(VisibilityFilter.Active, "y")]
    [InlineData(VisibilityFilter.Completed, "x,z")]
    public void VisibilityFilterChoosesTheTodosInOrder(VisibilityFilter filter, string expected)
    {
        var state = new State();
        state.Todo.List.AddRange(new[] { new Todo(0, "x", true), new Todo(1, "y"), new Todo(2, "z", true) });
        state = new TodoVisibilityDuck.Reducer().Reduce(state, TodoVisibilityDuck.ActionCreator.SetVisibility(filter));
        Assert.Equal(filter, state.Todo.Filter);
        Assert.True(state.Todo.IsStateChanged);
        // ListByFilter keeps list order, so x and z stay in that order under Completed.
        Assert.Equal(expected, string.Join(",", state.Todo.ListByFilter.Select(t => t.Text)));
    }
}
