// Connects the toolbar bell to the notifications hub: each notification that arrives is listed and
// counted; "Mark all as read" sets the count back to 0. Anonymous visitors don't connect.
(function () {
    if (!window.abp || !abp.currentUser.isAuthenticated || !window.signalR) {
        return;
    }

    var list = document.getElementById('notificationList');
    var countElement = document.getElementById('notificationCount');
    var count = 0;

    var connection = new signalR.HubConnectionBuilder()
        .withUrl('/signalr-hubs/notifications')
        .withAutomaticReconnect()
        .build();

    connection.on('ReceiveNotifications', function (notification) {
        var item = document.createElement('li');
        item.className = 'dropdown-item notification-item border-bottom';
        item.textContent = notification.data.message || notification.data.notificationName;
        list.prepend(item);
        countElement.textContent = String(++count);
    });

    document.querySelector('.dropdown-notifications-all').addEventListener('click', function () {
        count = 0;
        countElement.textContent = '0';
    });

    connection.start().catch(function (error) {
        console.warn('Notifications are not connected.', error);
    });
})();
