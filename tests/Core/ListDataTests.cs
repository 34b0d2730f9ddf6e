using System.Linq;
using cyvadex.core;
using Xunit;

namespace Tests.Core
{
    public class ListDataTests
    {
        [Fact]
        public void ReadsTheCommandResultAndThePushedObjectsOfAnAnswer()
        {
            var ld = new ListData(
                "{\"order\":{\"order-id\":\"7\",\"order-dt\":\"2026-12-13 10:00:00\",\"cost\":1.50,\"_CID_\":3}}\n" +
                "{\"staff\":{\"staff-id\":\"5\"}}\n" +
                "{\"cmd-result\":{\"cmd-name\":\"pc-take-order\",\"ok\":1,\"state\":0,\"_CID_\":3}}\n\0");

            Assert.True(ld.initialize);
            Assert.Equal(new[] { "{\"cmd-result\":{\"cmd-name\":\"pc-take-order\",\"ok\":1,\"state\":0,\"_CID_\":3}}" }, ld.getValues("cmd-result", 3));
            Assert.Empty(ld.getValues("cmd-result", 0));

            var answer = ld.getValues(3);
            Assert.Equal(new[] { "order", "cmd-result" }, answer.Select(i => i.key));
            Assert.Equal("{\"order\":{\"order-id\":\"7\",\"order-dt\":\"2026-12-13 10:00:00\",\"cost\":1.50,\"_CID_\":3}}", answer[0].val);

            var pushed = ld.getValues(0).Single();
            Assert.Equal("staff", pushed.key);
            Assert.Equal(0, pushed.cid);
        }

        [Fact]
        public void AnAnswerThatIsNotJsonIsNotInitialized()
        {
            Assert.False(new ListData("{\"order\":{").initialize);
        }
    }
}
