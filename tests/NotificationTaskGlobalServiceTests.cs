/*
 * Checks cache counts after a reset, an unchanged update, a status change and a cleared
 * dictionary.
 */
#:package xunit.v3@3.2.2
#:project ../src/Obravel.Notification.csproj
#:property PublishAot=false
using Obravel.Notification.Data;
using Obravel.Notification.Data.Models;
using Xunit;
using static Obravel.Notification.GlobalServices.Services.NotificationTaskGlobalService;

namespace Obravel.Notification.Tests;

public class NotificationTaskGlobalServiceTests {
    [Fact]
    public void ResetCacheAndUpdate() {
        // Deleting the file lets EnsureCreated start empty, so only these two tasks exist.
        File.Delete("notification.db");
        using var context = new NotificationEntityContext();
        var task = new NotificationTask { UpdateAt = 10 };
        context.AddRange(task, new NotificationTask { UpdateAt = 11 });
        context.SaveChanges();
        ResetCache(out var count);
        Assert.Equal(2, count);
        Assert.False(Update(out count));
        // Moves the first task off Scheduled with a newer stamp, so the expected count drops to 1.
        task.StatusType += 1;
        task.UpdateAt = 12;
        context.SaveChanges();
        Assert.True(Update(out count));
        Assert.Equal(1, count);
        new Enyim.Caching.MemcachedClient().Store("NotificationTasks", null);
        Assert.True(Update(out count));
    }
}
