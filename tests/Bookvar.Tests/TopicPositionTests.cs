/*
 * Tests TopicPositionCollection, which is keyed by topic ID. Checks its change notifications and
 * its duplicate check, and that a save and load through Serializer keeps X and IsMoved. Also
 * checks that Clone gives an independent copy.
 */
using System;
using Bookvar.Common;
using Bookvar.ObjectModel;
using Bookvar.ObjectModel.Collections;
using Xunit;

namespace Bookvar.Tests
{
    public class TopicPositionTests
    {
        [Fact]
        public void PositionsAreIndexedByTopicAndTellOfChanges()
        {
            var positions = new TopicPositionCollection();
            var changes = 0;
            // Counts every CollectionChanged event raised.
            positions.CollectionChanged += (sender, e) => changes++;
            Guid topic = Guid.NewGuid();

            positions.Add(new TopicPosition(topic, 10, 20));
            Assert.Equal(20, positions[topic].Y);
            Assert.Throws<ArgumentException>(() => positions.Add(new TopicPosition(topic, 1, 1)));
            positions.Remove(topic);
            Assert.False(positions.Contains(topic));
            // One event for the Add and one for the Remove; the rejected duplicate raised none.
            Assert.Equal(2, changes);
        }

        [Fact]
        public void PositionsRoundTripThroughTheSerializer()
        {
            var positions = new TopicPositionCollection();
            Guid moved = Guid.NewGuid();
            positions.Add(new TopicPosition(moved, 12.5, 40) { IsMoved = true });
            positions.Add(new TopicPosition(Guid.NewGuid(), 200, 60));

            var loaded = Serializer.Deserialize<TopicPositionCollection>(Serializer.Serialize(positions));

            Assert.Equal(2, loaded.Count);
            Assert.Equal(12.5, loaded[moved].X);
            Assert.True(loaded[moved].IsMoved);
            // The clone is a separate object: setting the loaded X to 0 leaves the copy at 12.5.
            TopicPosition copy = loaded[moved].Clone();
            loaded[moved].X = 0;
            Assert.Equal(12.5, copy.X);
        }
    }
}
