$(function () {
    var editModal = new abp.ModalManager('/MaterialManagement/Infos/MaterialSupplier/EditModal');
    var $table = $('#MaterialSupplierTable');
    var dataTable = $table.DataTable({
        serverSide: true,
        searching: false,
        ordering: false,
        ajax: abp.libs.datatables.createAjax('/api/app/material-supplier', function () {
            return $('#MaterialSupplierFilter').serializeFormToObject();
        }),
        columns: [
            { data: 'name' },
            { data: 'remark' },
            abp.libs.datatables.rowAction($table.data('edit'), function (record) {
                editModal.open({ id: record.id });
            })
        ]
    });

    editModal.onResult(function () {
        dataTable.ajax.reload();
    });

    $('#MaterialSupplierFilter').on('change submit', function (e) {
        e.preventDefault();
        dataTable.ajax.reload();
    });
});
