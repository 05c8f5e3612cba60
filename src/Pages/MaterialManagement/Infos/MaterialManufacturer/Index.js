$(function () {
    var createModal = new abp.ModalManager('/MaterialManagement/Infos/MaterialManufacturer/CreateModal');
    var editModal = new abp.ModalManager('/MaterialManagement/Infos/MaterialManufacturer/EditModal');
    var $table = $('#MaterialManufacturerTable');
    var dataTable = $table.DataTable({
        serverSide: true,
        searching: false,
        ordering: false,
        ajax: abp.libs.datatables.createAjax('/api/app/material-manufacturer'),
        columns: [
            { data: 'name' },
            { data: 'remark' },
            abp.libs.datatables.rowAction($table.data('edit'), function (record) {
                editModal.open({ id: record.id });
            })
        ]
    });

    createModal.onResult(function () {
        dataTable.ajax.reload();
    });
    editModal.onResult(function () {
        dataTable.ajax.reload();
    });

    $('#NewMaterialManufacturerButton').on('click', function () {
        createModal.open();
    });
});
