/*
 * Tests UndoRedoCollectionHelper, which removes and adds items in a target list on Execute and
 * reverses this on Undo. Also checks that Execute and Undo must alternate and that a target must
 * be set.
 */
using System;
using System.Collections.Generic;
using Bookvar.ObjectModel.Actions;
using Xunit;

namespace Bookvar.Tests
{
    public class UndoRedoCollectionHelperTests
    {
        [Fact]
        public void ExecuteThenUndoRestoresTheCollectionAndRedoWorksAgain()
        {
            var target = new List<string> { "a", "b" };
            var helper = new UndoRedoCollectionHelper<string>(target);
            helper.ItemsToRemove.Add("a");
            helper.ItemsToRemove.Add("missing");
            helper.ItemsToAdd.Add("c");

            helper.Execute();
            // "a" is removed, "missing" is skipped because it is not there, and "c" is appended.
            Assert.Equal(new[] { "b", "c" }, target);

            helper.Undo();
            // Undo removes "c" and appends "a" at the end rather than at its old index, giving b,
            // a; "missing" is not added back.
            Assert.Equal(new[] { "b", "a" }, target);
            Assert.DoesNotContain("missing", target);

            // A second Execute and Undo cycle gives the same result.
            helper.Execute();
            helper.Undo();
            Assert.Equal(new[] { "b", "a" }, target);
        }

        [Fact]
        public void ErrorPaths()
        {
            Assert.Throws<ArgumentNullException>(() => new UndoRedoCollectionHelper<int>(null));
            var unset = new UndoRedoCollectionHelper<int>();
            Assert.Throws<InvalidOperationException>(() => unset.Execute());
            Assert.Throws<ArgumentNullException>(() => unset.Target = null);

            var helper = new UndoRedoCollectionHelper<int>(new List<int>());
            Assert.Throws<InvalidOperationException>(() => helper.Undo());
            helper.Execute();
            // A second Execute with no Undo in between throws.
            Assert.Throws<InvalidOperationException>(() => helper.Execute());
        }
    }
}
