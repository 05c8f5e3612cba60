$(function () {
    var editModal = new abp.ModalManager('/Cpm/Materials/CpmMaterialConsumeRecord/EditModal');
    var $table = $('#CpmMaterialConsumeRecordTable');
    var dataTable = $table.DataTable({
        serverSide: true,
        searching: false,
        ordering: false,
        ajax: abp.libs.datatables.createAjax('/api/app/cpm-material-consume-record', function () {
            return $('#CpmMaterialConsumeRecordFilter').serializeFormToObject();
        }),
        columns: [
            { data: 'materialName' },
            { data: 'materialModel' },
            { data: 'materialManufacturer' },
            { data: 'count' },
            { data: 'recordTime', render: DataTable.render.date() },
            { data: 'agent' },
            { data: 'remark' },
            abp.libs.datatables.rowAction($table.data('edit'), function (record) {
                editModal.open({ id: record.id });
            })
        ]
    });

    editModal.onResult(function () {
        dataTable.ajax.reload();
    });

    $('#CpmMaterialConsumeRecordFilter').on('change submit', function (e) {
        e.preventDefault();
        dataTable.ajax.reload();
    });
});
