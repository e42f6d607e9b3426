// Ties the role select to the users page: choosing a role posts the page's form.
(function () {
    var roleSelect = document.getElementById('RoleId');
    if (roleSelect) {
        roleSelect.addEventListener('change', function () {
            roleSelect.form.submit();
        });
    }
})();
