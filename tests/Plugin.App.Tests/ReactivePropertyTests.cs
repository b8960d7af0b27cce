/*
 * Checks that setting OrderModel.Comment is reported through WhenAnyValue: the subscription first
 * receives the current value, null, and then the assigned comment.
 */
using Plugin.App.Models;
using ReactiveUI;
using System;
using System.Collections.Generic;
using Xunit;

namespace Plugin.App.Tests
{
    public class ReactivePropertyTests
    {
        [Fact]
        public void ReactivePropertyNotifiesItsChange()
        {
            var model = new OrderModel();
            var comments = new List<string>();
            using (model.WhenAnyValue(x => x.Comment).Subscribe(comments.Add))
                model.Comment = "Без лука";

            Assert.Equal(new[] { null, "Без лука" }, comments);
        }
    }
}
