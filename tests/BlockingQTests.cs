using System.Threading;
using BlockingQueue;
using Xunit;

namespace Tests
{
    public class BlockingQTests
    {
        [Fact]
        public void ItemsComeOutInOrderAndSizeCountsThem()
        {
            var q = new BlockingQ<string>();
            q.Enq("a");
            q.Enq("b");
            q.Enq("c");
            Assert.Equal(3, q.Size());
            Assert.Equal("a", q.Deq());
            Assert.Equal("b", q.Deq());
            Assert.Equal(1, q.Size());
            Assert.Equal("c", q.Deq());
            Assert.Equal(0, q.Size());
        }

        [Fact]
        public void DeqOnEmptyQueueWaitsForAnotherThreadsEnq()
        {
            var q = new BlockingQ<int>();
            int taken = 0;
            var taker = new Thread(() => taken = q.Deq());
            taker.Start();
            Assert.False(taker.Join(500));
            q.Enq(7);
            Assert.True(taker.Join(5000));
            Assert.Equal(7, taken);
        }
    }
}
