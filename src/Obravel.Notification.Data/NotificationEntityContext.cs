/*
 * EF Core context over the SQLite file notification.db in the working directory; each construction
 * creates the schema if the database is missing.
 */
using Microsoft.EntityFrameworkCore;
using Obravel.Notification.Data.Models;

namespace Obravel.Notification.Data;

public class NotificationEntityContext : DbContext {
    public NotificationEntityContext() => Database.EnsureCreated();
    public DbSet<NotificationTask> NotificationTasks { get; set; }
    protected override void OnConfiguring(DbContextOptionsBuilder optionsBuilder) => optionsBuilder.UseSqlite("Data Source=notification.db");
}
